/*
 * Walks one change of client on the phone: the session logs in with client 1, then client 2 is
 * chosen from the home's menu. The change is checked in the app's and the pricing's current
 * client, in the user's stored last client, in the scotch's price and in the home's favourites.
 * Reopening the profile with its password must keep client 2.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    // Choose the client.
    [Collection("App")]
    public class ClientTests
    {
        // The whisky of the catalogue's search: the server's data holds a special price of client 2 for it.
        static string SearchTheScotch(PhoneSession session)
        {
            // The scotch is found by its hashtag "ecosse".
            session.OpenCatalogue();
            session.Command("tap TOUS LES ARTICLES");
            session.WaitFor("WHISKY IRLANDE 40° 70CL");
            session.Command("type RECHERCHER ecosse");
            return session.WaitFor("ListviewCatalogue (1 items)");
        }

        [Fact]
        public void ChoosingAClient_MakesItTheClient_ChangesItsPrices_AndItStaysAfterTheProfileIsOpenedAgain()
        {
            using var session = new PhoneSession();
            session.LogIn();
            Assert.Equal(1, AppEnvironment.Instance.Client.Code);
            Assert.Contains("SCOTCH | PRIX UNITAIRE HT | 20.572 €", SearchTheScotch(session));

            // Chosen from home, which then shows the new client's favourites.
            session.Command("tap MENU");
            session.Command("tap ACCUEIL");
            Assert.Contains("HorizontalListView (3 items)", session.WaitFor("BIERE BLONDE VC"));
            session.Command("tap MENU");
            session.Command("tap CLIENT");
            Assert.Contains("1. DUPOND ANDRE", session.WaitFor("ListviewClient (2 items)"));
            // Selecting a client closes the list.
            Assert.DoesNotContain("ListviewClient", session.Command("select ListviewClient 1"));
            // The home's favourites follow the new client: one item, without the blonde.
            Assert.DoesNotContain("BIERE BLONDE VC", session.WaitFor("HorizontalListView (1 items)"));

            Assert.Equal(2, AppEnvironment.Instance.Client.Code);
            Assert.Equal(2, Chiffrage.Instance.Client.Code);
            // The choice is also written to the user's row in the master database.
            Assert.Equal(2, UtilisateurBusinessModel.Get(AppEnvironment.Instance.GetMasterDatabaseFile(), AppEnvironment.Instance.Utilisateur.Code).DernierCodeClient);
            Assert.Contains("SCOTCH | PRIX UNITAIRE HT | 19.500 €", SearchTheScotch(session));

            session.Command("tap MENU");
            session.Command("tap PROFILS");
            session.Command("type \"MOT DE PASSE\" secret");
            session.WaitFor("MES PRODUITS FAVORIS");
            session.Command("tap MENU");
            Assert.Contains("DUPOND ANDRE", session.Command("tap MON COMPTE"));
            // After the profile is reopened, the pricing still works for client 2.
            Assert.Equal(2, Chiffrage.Instance.Client.Code);
        }
    }
}
