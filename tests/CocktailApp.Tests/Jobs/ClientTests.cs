using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    // J17 choose the client.
    [Collection("App")]
    public class ClientTests
    {
        [Fact]
        public void ChoosingAClient_MakesItTheClient_AndItStaysAfterTheProfileIsOpenedAgain()
        {
            using var session = new PhoneSession();
            session.LogIn();
            Assert.Equal(1, AppEnvironment.Instance.Client.Code);

            session.Command("tap MENU");
            session.Command("tap CLIENT");
            Assert.Contains("1. DUPOND ANDRE", session.WaitFor("ListviewClient (2 items)"));
            session.Command("select ListviewClient 1");

            session.WaitFor("MES PRODUITS FAVORIS");
            Assert.Equal(2, AppEnvironment.Instance.Client.Code);
            Assert.Equal(2, Chiffrage.Instance.Client.Code);
            Assert.Equal(2, UtilisateurBusinessModel.Get(AppEnvironment.Instance.GetMasterDatabaseFile(), AppEnvironment.Instance.Utilisateur.Code).DernierCodeClient);

            session.Command("tap MENU");
            session.Command("tap PROFILS");
            session.Command("type \"MOT DE PASSE\" secret");
            session.WaitFor("MES PRODUITS FAVORIS");
            session.Command("tap MENU");
            Assert.Contains("DUPOND ANDRE", session.Command("tap MON COMPTE"));
            Assert.Equal(2, Chiffrage.Instance.Client.Code);
        }
    }
}
