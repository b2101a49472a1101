// The catalogue tree, the article list and its search, filter and sort, as the phone's user runs them.
using System;
using System.IO;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    /// <summary>
    /// Runs one at a time with the other 'App' classes, which share the app's singletons.
    /// </summary>
    [Collection("App")]
    public class CatalogueTests
    {
        // Logged in and synchronised, all the articles listed from the catalogue.
        static string OpenAllArticles(PhoneSession session)
        {
            session.LogIn();
            session.OpenCatalogue();
            session.Command("tap TOUS LES ARTICLES");
            var screen = session.WaitFor("WHISKY IRLANDE 40° 70CL");
            // The screen is split into lines, so Contains needs a whole line equal to the title,
            // not the same text inside a longer line.
            Assert.Contains("TOUS LES ARTICLES", screen.Split(Environment.NewLine)); // the list's title
            return screen;
        }

        [Fact]
        public void Tree_ListsTheGroupingsAndAGroupingsFamilies_AFamilyItsArticlesWithTheirPrices()
        {
            using var session = new PhoneSession();
            session.LogIn();

            var screen = session.OpenCatalogue();
            Assert.Contains("SELECTION DU MOMENT", screen);
            Assert.Contains("| BIERE |", screen);
            Assert.Contains("| VIN |", screen);
            Assert.Contains("TOUS LES ARTICLES", screen);

            session.Command("tap VIN");
            // Tapping a grouping lists only its own families, so no beer family appears under VIN.
            screen = session.WaitFor("VIN DE BOURGOGNE");
            Assert.DoesNotContain("BIERE", screen);

            session.Command("tap VIN DE BOURGOGNE");
            // The family's three wines are listed, each at its unit price before tax.
            screen = session.WaitFor("ListviewCatalogue (3 items)");
            Assert.Contains("BOURGOGNE ALIGOTE 75CL | PRIX UNITAIRE HT | 8.452 €", screen);
            Assert.Contains("BOURGOGNE MACON 75CL | PRIX UNITAIRE HT | 9.102 €", screen);
            Assert.Contains("CHARDONNAY | BOURGOGNE BLANC | PRIX UNITAIRE HT | 8.241 €", screen);

            // its wines share one alcohol value and one capacity: the filter offers neither range
            session.Command("tap FILTRER");
            screen = session.WaitFor("FILTRES");
            Assert.DoesNotContain("RangeSlider", screen);
        }

        [Fact]
        public void Search_FindsByAWordOfTheName_ByAHashtag_AndShowsTheEmptyState()
        {
            using var session = new PhoneSession();
            OpenAllArticles(session);

            session.Command("type RECHERCHER aligote");
            // The lower-case "aligote" finds the upper-case name.
            var screen = session.WaitFor("ListviewCatalogue (1 items)");
            Assert.Contains("RESULTATS DE RECHERCHE", screen);
            Assert.Contains("BOURGOGNE ALIGOTE 75CL", screen);

            // "ecosse" is only a hashtag of the scotch (its name on the phone is its commercial designation)
            session.Command("type RECHERCHER ecosse");
            screen = session.WaitFor("SCOTCH");
            Assert.Contains("ListviewCatalogue (1 items)", screen);

            session.Command("type RECHERCHER xyz");
            screen = session.WaitFor("PAS DE PRODUITS");
            // With no match the list itself is gone and the empty state replaces it.
            Assert.DoesNotContain("ListviewCatalogue", screen);
        }

        [Fact]
        public void Filter_OnAFamily_KeepsItsArticlesOnly()
        {
            using var session = new PhoneSession();
            OpenAllArticles(session);

            session.Command("tap FILTRER");
            session.WaitFor("FILTRES");
            session.Command("tap VIN DE BOURGOGNE");
            // The chosen family shows on the filter view before it is validated.
            session.WaitFor("FAMILLE : VIN DE BOURGOGNE");
            session.Command("tap VALIDER");

            var screen = session.WaitFor("ListviewCatalogue (3 items)");
            Assert.Contains("BOURGOGNE MACON 75CL", screen);
            // Pastis is in another family, so it drops out.
            Assert.DoesNotContain("PASTIS", screen);
        }

        [Fact]
        public void Filter_OnAnAlcoholRange_ThenOnThePromotionsOnly_AndEffacerGivesTheWholeListBack()
        {
            using var session = new PhoneSession();
            OpenAllArticles(session);

            session.Command("tap FILTRER");
            var screen = session.WaitFor("FILTRES");
            // Each slider starts at the full span of the listed articles, shown as the chosen
            // range of the bounds: alcohol 0 to 45, capacity 0.33 to 1.5.
            Assert.Contains("(RangeSliderVolumeAlcool: 0 - 45 of 0 - 45)", screen);
            Assert.Contains("(RangeSliderContenance: 0.33 - 1.5 of 0.33 - 1.5)", screen);
            session.Command("slide RangeSliderVolumeAlcool 40 45");
            session.Command("tap VALIDER");
            // 40 to 45 keeps four articles, among them the 45° pastis and the 40° whisky, so both
            // bounds count; the beers fall outside.
            screen = session.WaitFor("ListviewCatalogue (4 items)");
            Assert.Contains("PASTIS 45° 1L", screen);
            Assert.Contains("WHISKY IRLANDE 40° 70CL", screen);
            Assert.DoesNotContain("BIERE", screen);

            session.Command("tap FILTRER");
            // The filter view reopens on the range chosen before.
            session.WaitFor("(RangeSliderVolumeAlcool: 40 - 45 of 0 - 45)");
            // The alcohol range goes back to its full span, so that only the promotions switch
            // narrows the list.
            session.Command("slide RangeSliderVolumeAlcool 0 45");
            session.Command("tap SwitchPromotionsUniquement");
            session.Command("tap VALIDER");
            screen = session.WaitFor("ListviewCatalogue (2 items)");
            Assert.Contains("BIERE BLONDE VC", screen);
            Assert.Contains("COLA 33CL/24 CANETTE", screen);

            session.Command("tap FILTRER");
            session.WaitFor("(SwitchPromotionsUniquement: on)");
            session.Command("tap EFFACER");
            // EFFACER drops every filter, giving back all 20 articles.
            session.WaitFor("ListviewCatalogue (20 items)");
        }

        [Fact]
        public void Sort_ByPriceDescending_PutsTheDearestFirst()
        {
            using var session = new PhoneSession();
            OpenAllArticles(session);

            session.Command("tap TRIER");
            session.WaitFor("PRIX DECROISSANT");
            session.Command("tap PRIX DECROISSANT");

            // The wait is for a price band heading of the sorted list.
            var screen = session.WaitFor("-- 20 à 50 €");
            Assert.Contains("1. {categorie_defaut.svg} | WHISKY IRLANDE 40° 70CL", screen);
            // The screen is passed as the assertion's message, so a failure prints it; a lower
            // index means higher up the list.
            Assert.True(screen.IndexOf("SCOTCH") < screen.IndexOf("PASTIS 45° 1L"), screen);
            Assert.True(screen.IndexOf("PASTIS 45° 70CL") < screen.IndexOf("EAU PLATE 50CL VC"), screen);
        }

        [Fact]
        public void ArticleClientRestriction_HidesTheGroupingsOtherArticles()
        {
            using var session = new PhoneSession();
            // the wines are sold under the client's own conditions; client 1 (the rep's first) may buy the chardonnay only
            var regroupements = Path.Combine(session.DataDir, "regroupementfamille.json");
            // Replace needs the VIN grouping's exact JSON text. The files change before
            // OpenAllArticles logs in and synchronises, so the phone receives the changed data.
            File.WriteAllText(regroupements, File.ReadAllText(regroupements).Replace("{\"rfacode\":5,\"rfalibelle\":\"VIN\",\"rfaconditionsspecifiquesclient\":\"N\"", "{\"rfacode\":5,\"rfalibelle\":\"VIN\",\"rfaconditionsspecifiquesclient\":\"O\""));
            // This single row replaces the whole articleclient data.
            File.WriteAllText(Path.Combine(session.DataDir, "articleclient.json"), "[\n{\"code\":1,\"clicode\":1,\"artcode\":501003}\n]");
            OpenAllArticles(session);

            var screen = session.WaitFor("CHARDONNAY");
            Assert.DoesNotContain("BOURGOGNE ALIGOTE", screen);
            Assert.DoesNotContain("BOURGOGNE MACON", screen);
            // Pastis is outside the VIN grouping and stays listed.
            Assert.Contains("PASTIS 45° 1L", screen);
        }

        [Fact]
        public void ExcludedStatus_IsNotListed()
        {
            using var session = new PhoneSession();
            var articles = Path.Combine(session.DataDir, "article.json");
            // Article 102003 gets status S; the blonde is left as it was, which shows that the
            // rest of the list is unaffected.
            File.WriteAllText(articles, File.ReadAllText(articles).Replace("{\"artstatut\":\"A\",\"artcode\":102003", "{\"artstatut\":\"S\",\"artcode\":102003"));

            var screen = OpenAllArticles(session);

            Assert.Contains("BIERE BLONDE VC", screen);
            Assert.DoesNotContain("BIERE AMBREE VC", screen);
        }
    }
}
