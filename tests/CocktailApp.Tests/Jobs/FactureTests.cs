// The order history and re-order, the invoices (lines fetched from the server, PDF): through the app on the phone,
// against the server on a temp data copy (its two invoices of client 1, 24001 and 24002, have lines and a PDF).
using System;
using System.IO;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    /// <summary>
    /// Being in the "App" collection means xUnit runs these tests one at a time with the other app
    /// tests, which all share AppEnvironment.Instance.
    /// </summary>
    [Collection("App")]
    public class FactureTests
    {
        static void Commander(PhoneSession session)
        {
            // This adds two basket lines, for articles 102001 and 201001. The later check of the
            // basket's article codes relies on exactly these two.
            CommandeTests.AuPanier(102001, 2, "C", 24);
            CommandeTests.AuPanier(201001, 3, "K", 6);
            session.Command("tap PANIER : 2");
            session.WaitFor("ListviewPanier (2 items)");
            CommandeTests.Valider(session);
            // The toast confirms that the one order was sent before any test reads the order list.
            session.WaitFor("(toast: 1 commande envoyée)");
        }

        static string Commandes(PhoneSession session)
        {
            session.Command("tap MENU");
            session.Command("tap COMMANDES");
            // The partial text matches the list header whatever its item count is.
            return session.WaitFor("ListviewCommande (");
        }

        [Fact]
        public void Commandes_ListsTheOrdersNewestFirst_WithTheirStatus_AndAnOldOneRefillsTheBasket()
        {
            using var session = new PhoneSession();
            session.LogIn();
            Commander(session);

            // Only the order and invoice rows contain "N°". The expected order is the new order,
            // then invoice 24002, then 24001, which is newest first.
            var lignes = Commandes(session).Split(Environment.NewLine).Where(l => l.Contains("N°")).ToList();
            Assert.Equal(3, lignes.Count);
            Assert.Contains("COMMANDE N°1 | TRANSFEREE", lignes[0]);
            Assert.Contains("FACTURE N°24002 | FACTUREE | 131.66 €", lignes[1]);
            Assert.Contains("FACTURE N°24001 | FACTUREE | 504.97 €", lignes[2]);

            session.Command("tap COMMANDE N°1");
            // Tapping an order opens its lines in the basket list view.
            var screen = session.WaitFor("ListviewPanier (2 items)");
            Assert.Contains("BIERE BLONDE VC", screen);
            Assert.Contains("PASTIS 45° 1L", screen);
            // Validated less than 48 hours ago: not to be ordered again yet.
            Assert.DoesNotContain("[TOUT AJOUTER]", screen);

            // The validation date is moved back 3 days in the profile's database, past the 48
            // hours. The timestamp uses the same text format the app stores.
            var database = AppEnvironment.Instance.GetProfileDatabaseFile();
            var commande = CommandeBusinessModel.GetAll(database).Single();
            commande.DateValidation = DateTime.Now.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss.fff");
            CommandeBusinessModel.Update(database, commande);
            // The list is opened again so the order is read with its new date.
            Commandes(session);
            session.Command("tap COMMANDE N°1");
            session.WaitFor("[TOUT AJOUTER]");
            session.Command("tap TOUT AJOUTER");

            screen = session.WaitFor("PANIER : 2");
            Assert.Contains("[VALIDER]", screen);
            // After TOUT AJOUTER the basket holds the old order's two articles, in the same order.
            Assert.Equal(new[] { 102001, 201001 }, ArticlePanierBusinessModel.GetAll(database).Select(a => a.CodeArticle));
        }

        [Fact]
        public void Facture_OpensWithItsLinesFetchedFromTheServer_AndItsPdfIsSavedInTheInvoiceFolderAndOpened()
        {
            using var session = new PhoneSession();
            session.LogIn();
            var database = AppEnvironment.Instance.GetProfileDatabaseFile();
            // Code 1 is the phone's code for invoice 24001. Its lines are not on the phone until
            // the invoice is opened.
            Assert.Empty(FactureLigneBusinessModel.GetAllByCodeFacture(database, 1));
            Commandes(session);

            session.Command("tap FACTURE N°24001");

            session.WaitFor("FACTURE 24001");
            session.WaitFor("ListviewPanier (2 items)");
            // The screen is read directly because the waits above have already shown that the
            // invoice view is up.
            Assert.Contains("[FACTURE PDF]", session.Phone.Screen);
            Assert.Equal(2, FactureLigneBusinessModel.GetAllByCodeFacture(database, 1).Count);

            session.Command("tap FACTURE PDF");
            session.WaitFor("FACTURE_24001.pdf)");
            // The screen names the opened file FACTURE_24001.pdf, but the copy in the invoice
            // folder is saved under the invoice's code, 1.pdf.
            Assert.True(File.Exists(Path.Combine(AppEnvironment.Instance.GetProfileInvoiceFolder(), "1.pdf")));
        }

        [Fact]
        public void Facture_NotFetched_WithTheServerDown_ShowsTheError()
        {
            using var session = new PhoneSession();
            session.LogIn();
            Commandes(session);
            // The server is stopped after the list is shown, so only the invoice fetch made by the
            // tap fails.
            session.StopServer();

            session.Command("tap FACTURE N°24001");

            session.WaitFor("(toast: Une erreur est survenue lors de la récupération de la facture)");
            // The error is a toast, and the order list stays on screen with no popup left open.
            Assert.DoesNotContain("== popup ==", session.Phone.Screen);
            Assert.Contains("COMMANDES", session.Phone.Screen);
        }
    }
}
