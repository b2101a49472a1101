using Xunit;

namespace CocktailApp.Tests.Jobs
{
    [Collection("App")]
    public class PromotionsTests
    {
        // J18: home's "TOUTES LES PROMOTIONS" opens the mises en avant valid today for the client, with their promotion
        // or quantity discount, by priority; the expired one of the server's data is not listed; a tap opens its catalogue.
        [Fact]
        public void Promotions_ListsTheCurrentOnes_NotTheExpired_AndOpensOne()
        {
            using var session = new PhoneSession();
            session.LogIn("bar@cocktail.test");
            session.Command("tap PROMOTIONS");
            session.WaitFor("[TOUTES LES PROMOTIONS]");

            session.Command("tap TOUTES LES PROMOTIONS");
            var screen = session.WaitFor("ListviewPromos (2 items)");
            Assert.Contains("1. {image} | PROMO BIERE BLONDE", screen);
            Assert.Contains("2. {image} | COLA : 10 ACHETES, 1 OFFERT", screen);
            Assert.DoesNotContain("EXPIREE", screen);

            session.Command("tap COLA : 10 ACHETES, 1 OFFERT");
            screen = session.WaitFor("ListviewCatalogue (1 items)");
            Assert.Contains("PROMOTION", screen);
            Assert.Contains("COLA 33CL/24 CANETTE", screen);
        }
    }
}
