// An article's details, and adding it to the basket or changing its basket line, as the phone's user runs them.
using System.IO;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    [Collection("App")]
    public class ArticleTests
    {
        // Logged in and synchronised, the bottled beers listed from the catalogue menu.
        static string OpenBieres(PhoneSession session)
        {
            session.OpenCatalogue();
            session.Command("tap BIERE");
            session.WaitFor("BIERE EN BOUTEILLE");
            session.Command("tap BIERE EN BOUTEILLE");
            return session.WaitFor("BIERE BLONDE VC");
        }

        /// <summary>
        /// Logs in with the given account, opens BIERE BLONDE VC from the bottled beers and returns
        /// its page once [IMAGES] is on screen. Tests pass another email to see the page as another
        /// user.
        /// </summary>
        static string OpenBiereBlonde(PhoneSession session, string email = "rep@cocktail.test")
        {
            session.LogIn(email);
            OpenBieres(session);
            session.Command("tap BIERE BLONDE VC");
            return session.WaitFor("[IMAGES]");
        }

        /// <summary>
        /// Trace: the quantity entry starts at 1 and each + adds one, so two taps give 3, stored in
        /// the case unit C of 24. The header then counts one basket line.
        /// </summary>
        static string AjouterTroisCaisses(PhoneSession session)
        {
            OpenBiereBlonde(session);
            session.Command("tap AJOUTER AU PANIER");
            session.WaitFor("<QuantiteCdeEntry: 1>");
            session.Command("tap +");
            session.Command("tap +");
            session.Command("tap VALIDER");
            return session.WaitFor("PANIER : 1");
        }

        /// <summary>
        /// Single() throws when the basket table holds no line or more than one, so this also
        /// checks that exactly one line exists.
        /// </summary>
        static ArticlePanierEntity LignePanier() => ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()).Single();

        // A basket line is opened from the basket (menu PANIER, CommandeView).
        static string OuvrirLignePanier(PhoneSession session)
        {
            session.Command("tap MENU");
            session.Command("tap PANIER");
            session.WaitFor("ListviewPanier (1 items)");
            // Tapping the basket line opens it for modification (MODIFIER LA COMMANDE) instead of
            // the product page.
            session.Command("tap BIERE BLONDE VC");
            return session.WaitFor("MODIFIER LA COMMANDE");
        }

        [Fact]
        public void Article_ShowsItsDetailsAndPrice_ItsInfosTariffsAndPictures()
        {
            using var session = new PhoneSession();

            var screen = OpenBiereBlonde(session);
            Assert.Contains("PRODUIT", screen);
            Assert.Contains("[PROMO BIERE BLONDE]", screen);
            Assert.Contains("PRIX UNITAIRE HT : 1.850 €", screen);
            Assert.Contains("UNITE(S)/COL(S) : 1", screen);
            Assert.Contains("CAISSE(S) : 24", screen);
            Assert.Contains("[AJOUTER AU PANIER]", screen);

            session.Command("tap INFOS");
            screen = session.WaitFor("FAMILLE : BIERE EN BOUTEILLE");
            Assert.Contains("VOLUME ALCOOL : 5.2 %", screen);
            session.Command("back");

            session.Command("tap TARIFS");
            screen = session.WaitFor("PAR CAISSE(S)");
            // 44.400 € is 24 units at 1.850 €, the case being the sale unit shown as CAISSE(S) :
            // 24.
            Assert.Contains("PRIX HT : 44.400 €", screen);
            Assert.Contains("PRIX TTC : 56.880 €", screen);
            session.Command("back");

            session.Command("tap IMAGES");
            screen = session.WaitFor("IMAGES PRODUIT");
            Assert.Contains("CarouselImages (1 items)", screen);
            // Command returns the screen after the tap, so the absence of the popup marker there
            // means FERMER closed the pictures popup.
            Assert.DoesNotContain("== popup ==", session.Command("tap FERMER"));

            // The promo banner leads to the catalogue narrowed to the one article it promotes.
            session.Command("tap PROMO BIERE BLONDE");
            screen = session.WaitFor("ListviewCatalogue (1 items)");
            Assert.Contains("BIERE BLONDE VC | 5.2° | PRIX UNITAIRE HT | 1.850 €", screen);
        }

        [Fact]
        public void Add_ThreeOfItsSaleUnit_IsOneBasketLine_CountedInTheHeaderAndBadgedInTheList()
        {
            using var session = new PhoneSession();

            var screen = AjouterTroisCaisses(session);

            Assert.Contains("PRODUIT", screen);
            var ligne = LignePanier();
            // The tuple compares all four columns of the line in one assertion.
            Assert.Equal((102001, 3m, "C", 24), (ligne.CodeArticle, ligne.Quantite, ligne.Unite, ligne.Conditionnement));
            screen = OpenBieres(session);
            // The list, reopened after adding, shows the quantity in cases and the
            // already-in-basket badge on the article's line.
            Assert.Contains("BIERE BLONDE VC | 5.2° | PRIX UNITAIRE HT | 1.850 € | 3 CAIS | DEJA DANS LE PANIER", screen);
        }

        [Fact]
        public void ExistingLine_OffersToModify_ChangesItsQuantityAndUnit()
        {
            using var session = new PhoneSession();
            AjouterTroisCaisses(session);

            var screen = OuvrirLignePanier(session);
            // The existing line opens with its stored quantity 3 and offers SUPPRIMER.
            Assert.Contains("<QuantiteCdeEntry: 3>", screen);
            Assert.Contains("[SUPPRIMER]", screen);
            // > moves to the next unit, here the one with packaging 1200, and the typed 2 replaces
            // the quantity, so the line becomes 2 of unit P by 1200.
            session.Command("tap >");
            session.Command("type QuantiteCdeEntry 2");
            screen = session.WaitFor("CONDITIONNEMENT : 1200");
            session.Command("tap VALIDER");

            session.WaitFor("ListviewPanier (1 items)");
            var ligne = LignePanier();
            Assert.Equal((2m, "P", 1200), (ligne.Quantite, ligne.Unite, ligne.Conditionnement));
            // There is still one line, because the existing line was changed rather than a second
            // one added.
            Assert.Contains("PANIER : 1", session.Phone.Screen);
        }

        [Fact]
        public void ExistingLine_Deleted_LeavesTheBasketEmpty()
        {
            using var session = new PhoneSession();
            AjouterTroisCaisses(session);
            OuvrirLignePanier(session);

            session.Command("tap SUPPRIMER");

            // Deleting the only line empties the list, the header count and the table.
            session.WaitFor("VOTRE PANIER EST VIDE");
            Assert.Contains("PANIER : 0", session.Phone.Screen);
            Assert.Empty(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }

        [Fact]
        public void ZeroQuantity_IsNotValidated()
        {
            using var session = new PhoneSession();
            OpenBiereBlonde(session);
            session.Command("tap AJOUTER AU PANIER");
            session.WaitFor("<QuantiteCdeEntry: 1>");

            // Trace: 1, then 0 after the first -, and still 0 after the second, since the entry is
            // asserted at 0, not -1. VALIDER with 0 keeps the page and stores nothing.
            session.Command("tap -");
            session.Command("tap -");
            var screen = session.Command("tap VALIDER");

            Assert.Contains("<QuantiteCdeEntry: 0>", screen);
            Assert.Contains("AJOUTER AU PANIER", screen);
            Assert.Contains("PANIER : 0", screen);
            Assert.Empty(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }

        [Fact]
        public void UserWithoutUnitChoice_SeesAndOrdersTheSaleUnitOnly()
        {
            using var session = new PhoneSession();

            // bar@cocktail.test: AutorisationChoixUnite "N"
            var screen = OpenBiereBlonde(session, "bar@cocktail.test");
            Assert.Contains("CAISSE(S) : 24", screen);
            Assert.DoesNotContain("UNITE(S)/COL(S) : 1", screen);
            Assert.DoesNotContain(": 1200", screen);

            session.Command("tap AJOUTER AU PANIER");
            session.WaitFor("<QuantiteCdeEntry: 1>");
            // With the unit choice off, > and < both stay on the case of 24, the only unit
            // offered.
            screen = session.Command("tap >");
            Assert.Contains("CONDITIONNEMENT : 24 - 24 COLS", screen);
            screen = session.Command("tap <");
            Assert.Contains("CONDITIONNEMENT : 24 - 24 COLS", screen);
        }

        [Fact]
        public void Documents_OfTheArticle_AreListedInTheirPopup()
        {
            using var session = new PhoneSession();

            OpenBiereBlonde(session);
            session.Command("tap DOCUMENTS");

            var screen = session.WaitFor("ListviewPdf (1 items)");
            Assert.Contains("1. fiche-biere-blonde", screen);
            Assert.DoesNotContain("== popup ==", session.Command("tap FERMER"));

            session.Command("tap DOCUMENTS");
            session.Command("tap fiche-biere-blonde");
            screen = session.WaitFor("/fiche-biere-blonde.pdf)");
            Assert.DoesNotContain("== popup ==", screen);
            // The opened link is the provider authority followed by the file's full path, so the
            // text after it up to ')' is the local path. The bytes at that path must equal the
            // server's document.
            var ouvert = screen.Split("(opened: content://fr.oblelio.cocktailapp.fileprovider")[1].Split(')')[0];
            Assert.Equal(File.ReadAllBytes(Path.Combine(session.DataDir, "images", "8.pdf")), File.ReadAllBytes(ouvert));
        }

        [Fact]
        public void Document_NotFetched_WithTheServerDown_ShowsTheError()
        {
            using var session = new PhoneSession();
            OpenBiereBlonde(session);
            session.Command("tap DOCUMENTS");
            // The server stops after the popup lists the document but before the tap, so fetching
            // it fails.
            session.StopServer();

            session.Command("tap fiche-biere-blonde");

            var screen = session.WaitFor("(toast: Une erreur est survenue lors de la récupération du document)");
            // The failure only shows a toast: nothing is opened and the popup still closes.
            Assert.DoesNotContain("(opened:", screen);
            Assert.DoesNotContain("== popup ==", session.Command("tap FERMER"));
        }
    }
}
