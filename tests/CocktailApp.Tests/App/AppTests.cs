using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using Xamarin.Forms.StandIn;
using Xunit;
using CocktailApplication = CocktailApp.App;

namespace CocktailApp.Tests.App
{
    [Collection("App")]
    public class AppTests
    {
        [Fact]
        public void Vider_AsksFirst_AndNonKeepsTheHistory()
        {
            var database = AppFixture.NewPhone(withProfile: true);
            var transfert = new TransfertEntity { Type = TransfertTypeEnum.Article, Statut = TransfertStatutEnum.Termine, Started = "2024-05-02 10:00:00.000", Ended = "2024-05-02 10:01:00.000" };
            TransfertBusinessModel.Insert(database, transfert);
            TransfertLigneBusinessModel.Insert(database, new TransfertLigneEntity { CodeTransfert = transfert.Code, TableNom = "Article", Statut = TransfertStatutEnum.Termine });
            Host.LoadApplication(Host.Invoke(() => new CocktailApplication(null)));
            AppFixture.OpenFromMenu("TRANSFERTS");
            AppFixture.WaitForScreen("ARTICLES");

            Host.Tap("VIDER");
            AppFixture.WaitForScreen("Voulez-vous vraiment vider l'historique ?");
            Host.Answer("Non");

            var screen = AppFixture.WaitForScreen("ARTICLES");
            Assert.DoesNotContain("alert", screen);
            Assert.Single(TransfertBusinessModel.GetAll(database));
            Assert.Single(TransfertLigneBusinessModel.GetAll(database));
        }
    }
}
