// The basket priced, validated and sent, the free article of a quantity discount, the order comment: through the
// app on the phone, against the server on a temp data copy. The baskets are written as the add-to-basket view writes
// them (ArticleTests fills one through the catalogue).
using System.IO;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    /// <summary>
    /// Runs one at a time with the other 'App' classes, which share AppEnvironment.Instance and its
    /// profile database.
    /// </summary>
    [Collection("App")]
    public class CommandeTests
    {
        // As AjoutArticlePanierViewModel writes a basket line, then tells the header.
        internal static void AuPanier(int codeArticle, decimal quantite, string unite, int conditionnement)
        {
            ArticlePanierBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), new ArticlePanierEntity { CodeArticle = codeArticle, Quantite = quantite, Unite = unite, Conditionnement = conditionnement });
            // The tests then tap "PANIER : n", text that shows the new count only once the header
            // has been told.
            MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");
        }

        // The orders the server stored (data/commandes.json).
        internal static JArray CommandesRecues(PhoneSession session)
        {
            // The file is absent until the server stores an order, so no file reads as no order
            // received.
            return File.Exists(Path.Combine(session.DataDir, "commandes.json")) ? session.Data("commandes.json") : new JArray();
        }

        // Logged in, a crate of the blonde in the basket, the basket open.
        static void PanierUneCaisse(PhoneSession session, string email = "rep@cocktail.test")
        {
            session.LogIn(email);
            AuPanier(102001, 1, "C", 24);
            // Tapping the header's counter opens the basket.
            session.Command("tap PANIER : 1");
            session.WaitFor("ListviewPanier (1 items)");
        }

        internal static void Valider(PhoneSession session)
        {
            session.Command("tap VALIDER");
            // Validation is confirmed in its dialog.
            session.WaitFor("Voulez-vous vraiment valider votre panier ?");
            session.Command("answer Oui");
        }

        [Fact]
        public void Panier_ShowsItsPricesAndTotal_AndValiderSendsTheOrder()
        {
            using var session = new PhoneSession();
            session.LogIn();
            AuPanier(102001, 1, "C", 24);
            AuPanier(102002, 1, "C", 24);

            // With two lines, the counter reads 2.
            session.Command("tap PANIER : 2");
            var screen = session.WaitFor("ListviewPanier (2 items)");
            // The blonde at its promotion price, the brown at its tariff price, per bottle; the total: 24 bottles of each
            // (100.75) + their excise duties (6.99) + the tariff's delivery charge for 8 parcels of 6 (5.00).
            Assert.Contains("BIERE BLONDE VC | 5.2° | PRIX UNITAIRE HT | 1.850 € | 1   CAISSE(S)", screen);
            Assert.Contains("BIERE BRUNE VC | 6.7° | PRIX UNITAIRE HT | 2.348 € | 1   CAISSE(S)", screen);
            // 44.40 + 56.352 = 100.752, shown rounded as 100.75; adding 6.99 and 5.00 gives
            // 112.74.
            Assert.Contains("TOTAL HT : 112.74 €", screen);
            Valider(session);

            session.WaitFor("(toast: 1 commande envoyée)");
            session.WaitFor("PANIER : 0");
            // The server got one order, under integration code 100001, with both lines in basket
            // order.
            var recue = (JObject)Assert.Single(CommandesRecues(session))["commande"];
            Assert.Equal(100001, (int)recue["ecccodeintegration"]);
            Assert.Equal(new[] { 102001, 102002 }, recue["lignes"].Select(l => (int)l["artcode"]));
            // On the phone the order is kept as Transferee with the server's code, and the basket
            // is emptied.
            var commande = Assert.Single(CommandeBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
            Assert.Equal(CommandeStatutEnum.Transferee, commande.Statut);
            Assert.Equal(100001, commande.CodeIntegration);
            Assert.Empty(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }

        [Fact]
        public void RemiseQuantitative_AddsItsFreeLine_WhoseArticleIsChosenInTheList()
        {
            using var session = new PhoneSession();
            session.LogIn();
            // Ten of unit K reach the quantity discount, which adds a free line of one carton.
            AuPanier(301001, 10, "K", 24);

            session.Command("tap PANIER : 1");
            session.WaitFor("REMISE QUANTITATIVE | 1   CARTON(S)");
            // Selecting the discount's line opens the list of articles that can be given free.
            session.Command("select ListviewPanier 2");
            var screen = session.WaitFor("CHOISISSEZ UN ARTICLE DANS LA LISTE");
            Assert.Contains("COLA LIGHT 33CL/24 CANETTE", screen);
            // The chosen article, the cola light, becomes the free line.
            session.Command("select ListviewArticle 2");

            session.WaitFor("COLA LIGHT 33CL/24 CANETTE | PRIX UNITAIRE HT | REMISE QUANTITATIVE");
            // The free article is stored apart from the basket, as one CommandeDonne row tied to
            // discount 1.
            var don = Assert.Single(CommandeDonneBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
            Assert.Equal(301002, don.CodeArticle);
            Assert.Equal(1, don.CodeRemiseQuantitative);
        }

        [Fact]
        public void Commentaire_IsSentWithTheOrder()
        {
            using var session = new PhoneSession();
            PanierUneCaisse(session);

            session.Command("tap COMMENTAIRE");
            // The comment view opens with an empty first text.
            session.WaitFor("<Texte1Entry: >");
            session.Command("type Texte1Entry Livrer avant 10h");
            session.Command("tap VALIDER");
            Valider(session);

            session.WaitFor("(toast: 1 commande envoyée)");
            var commentaire = Assert.Single(CommandesRecues(session).Single()["commande"]["commentaires"]);
            Assert.Equal("Livrer avant 10h", (string)commentaire["ccotexte1"]);
            // The text travels in ccotexte1, with placement E.
            Assert.Equal("E", (string)commentaire["ccoemplacement"]);
        }

        [Fact]
        public void SansReseau_TheOrderWaits_AndTheNextJobSendsIt()
        {
            using var session = new PhoneSession();
            PanierUneCaisse(session);

            // Without network the order stays Validee and the server gets nothing; once the
            // network is back, the 'job' command sends it.
            session.Command("network off");
            Valider(session);
            session.WaitFor("(toast: Commande en cours de transfert...)");
            Assert.Equal(CommandeStatutEnum.Validee, CommandeBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()).Single().Statut);
            Assert.Empty(CommandesRecues(session));

            session.Command("network on");
            session.Command("job");

            Assert.Single(CommandesRecues(session));
            Assert.Equal(CommandeStatutEnum.Transferee, CommandeBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()).Single().Statut);
        }

        [Fact]
        public void IntegrationNonActive_TheOrderIsStoredNotIntegrated_AndTheBasketEmptied()
        {
            using var session = new PhoneSession();
            PanierUneCaisse(session);
            // The company has suspended the integration of orders: the server keeps them without a code.
            var settings = Path.Combine(session.DataDir, "settings.json");
            // Replace needs the exact "integration": "O" text of settings.json; the change comes
            // after login and before validation.
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"integration\": \"O\"", "\"integration\": \"N\""));

            Valider(session);

            session.WaitFor("PANIER : 0");
            // The server stores the order with code 0, the phone marks it NonIntegree, and the
            // basket is emptied all the same.
            Assert.Equal(0, (int)Assert.Single(CommandesRecues(session))["commande"]["ecccodeintegration"]);
            var commande = Assert.Single(CommandeBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
            Assert.Equal(CommandeStatutEnum.NonIntegree, commande.Statut);
            Assert.Empty(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }

        [Fact]
        public void CommandeImmediate_RefusedByTheServer_ShowsTheErrorAndKeepsTheBasket()
        {
            using var session = new PhoneSession();
            // The basket is filled while the server still knows the article.
            PanierUneCaisse(session, "bar@cocktail.test");
            // The article is withdrawn on the server: it refuses the order ("article inconnu").
            var articles = session.Data("article.json");
            // ToList copies the matches first, so the removals don't change the array while Where
            // walks it.
            articles.Where(a => (int)a["artcode"] == 102001).ToList().ForEach(a => a.Remove());
            File.WriteAllText(Path.Combine(session.DataDir, "article.json"), articles.ToString());

            Valider(session);

            session.WaitFor("Une erreur s'est produite lors de l'envoi de votre commande. Veuillez réessayer plus tard");
            session.Command("answer OK");
            session.WaitFor("BIERE BLONDE VC");
            Assert.Empty(CommandesRecues(session));
            // A refused order is neither stored by the server nor kept on the phone, and the
            // basket stays as it was.
            Assert.Empty(CommandeBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
            Assert.Single(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }

        [Fact]
        public void Vider_AsksFirst()
        {
            using var session = new PhoneSession();
            PanierUneCaisse(session);

            session.Command("tap VIDER");
            session.WaitFor("Voulez-vous vraiment vider votre panier ?");
            // Non leaves the basket as it was.
            session.Command("answer Non");
            Assert.Single(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));

            session.Command("tap VIDER");
            // The second VIDER, answered Oui, empties the basket, bringing the empty state and a
            // zero counter.
            session.Command("answer Oui");
            session.WaitFor("VOTRE PANIER EST VIDE");
            session.WaitFor("PANIER : 0");
            Assert.Empty(ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()));
        }
    }
}
