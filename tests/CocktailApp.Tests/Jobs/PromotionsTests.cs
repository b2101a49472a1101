using System.IO;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    [Collection("App")]
    public class PromotionsTests
    {
        // Home's "TOUTES LES PROMOTIONS" opens the mises en avant valid today for the client, with their promotion
        // or quantity discount, by priority; the expired one of the server's data is not listed; a tap opens its catalogue.
        [Fact]
        public void Promotions_ListsTheCurrentOnes_NotTheExpired_AndOpensOne()
        {
            using var session = new PhoneSession();
            session.LogIn("bar@cocktail.test");
            session.Command("tap PROMOTIONS");
            session.WaitFor("[TOUTES LES PROMOTIONS]");

            session.Command("tap TOUTES LES PROMOTIONS");
            // Two current mises en avant; the expired one is left out.
            var screen = session.WaitFor("ListviewPromos (2 items)");
            Assert.Contains("1. {image} | PROMO BIERE BLONDE", screen);
            // Listed by priority, as the numbers show.
            Assert.Contains("2. {image} | COLA : 10 ACHETES, 1 OFFERT", screen);
            Assert.DoesNotContain("EXPIREE", screen);

            session.Command("tap COLA : 10 ACHETES, 1 OFFERT");
            screen = session.WaitFor("ListviewCatalogue (1 items)");
            Assert.Contains("PROMOTION", screen);
            Assert.Contains("COLA 33CL/24 CANETTE", screen);
        }

        // A mise en avant without an end or a start date is current: home and the promotions list show it.
        [Fact]
        public void Promotions_WithoutADate_AreCurrent()
        {
            using var session = new PhoneSession();
            var misesenavant = session.Data("miseenavant.json");
            // Edited before login, so the first sync brings the changed dates.
            misesenavant[0]["meafin"] = "";
            misesenavant[2]["meadeb"] = "";
            File.WriteAllText(Path.Combine(session.DataDir, "miseenavant.json"), misesenavant.ToString());
            session.LogIn("bar@cocktail.test");

            // The same counts as with dates, so the undated ones are still listed.
            var screen = session.WaitFor("HorizontalListView (3 items)");
            Assert.Contains("CarouselAnnonces (3 items)", screen);
            Assert.Contains("NOUVEAU : BOURGOGNE CHARDONNAY", screen);
            session.Command("tap PROMOTIONS");
            session.Command("tap TOUTES LES PROMOTIONS");
            screen = session.WaitFor("ListviewPromos (2 items)");
            Assert.Contains("1. {image} | PROMO BIERE BLONDE", screen);
        }
    }
}
