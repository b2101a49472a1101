using Xunit;

namespace CocktailApp.Tests.Jobs
{
    [Collection("App")]
    public class HomeTests
    {
        // After the first sync the profile lands on home: the client's favourites with their prices, the arrows
        // move the carousel, the tabs switch, a promotion opens its catalogue; the announcements are the mises en
        // avant of the day (not the expired one).
        [Fact]
        public void Home_AfterSync_ShowsTheFavouritesWithPrices_SwitchesToThePromotions_AndOpensOne()
        {
            using var session = new PhoneSession();
            session.LogIn("bar@cocktail.test");

            var screen = session.WaitFor("BIERE BLONDE VC");
            // Three favourites for this client.
            Assert.Contains("HorizontalListView (3 items)", screen);
            Assert.Contains("BIERE BLONDE VC | 5.2° | PRIX UNITAIRE HT | 1.850 €", screen);
            Assert.Contains("CarouselAnnonces (3 items)", screen);
            Assert.Contains("NOUVEAU : BOURGOGNE CHARDONNAY", screen);

            // The arrow moves the carousel to the next favourite.
            session.Command("tap ProduitSuivant");
            session.WaitFor("PASTIS 45° 1L");

            session.Command("tap PROMOTIONS");
            screen = session.WaitFor("[TOUTES LES PROMOTIONS]");
            Assert.Contains("1. {image} | PROMO BIERE BLONDE | [#]", screen);
            // The promotions tab lists only the promotions, not the other favourites.
            Assert.DoesNotContain("PASTIS", screen);

            // The promotion row's own tap button (the announcements carousel may show the same caption).
            session.Command("tap #");
            screen = session.WaitFor("ListviewCatalogue (1 items)");
            Assert.Contains("PROMOTION", screen);
            Assert.Contains("BIERE BLONDE VC", screen);
        }
    }
}
