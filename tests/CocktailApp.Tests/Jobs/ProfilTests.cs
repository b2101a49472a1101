// Through the app as the phone starts it: scan the server's code, add a profile and log in, choose / switch /
// delete a profile, the demo profile.
using System.IO;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Enums;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    /// <summary>
    /// This is in the same collection as the other app tests, so it never runs alongside them on
    /// the shared AppEnvironment.
    /// </summary>
    [Collection("App")]
    public class ProfilTests
    {
        [Fact]
        public void NewPhone_SaysThereIsNoProfile_AndTheScannedCodeOpensTheLoginToThatServer()
        {
            using var session = new PhoneSession();
            var screen = session.WaitFor("VOUS N'AVEZ PAS DE PROFIL");
            // The start screen shows the version even when there is no profile, but it has no
            // menu.
            Assert.Contains("VERSION 1.0.0 (BUILD 1.0.0)", screen);
            Assert.DoesNotContain("[MENU]", screen);

            session.Command("tap AJOUTER PROFIL");
            // A code that is not a server code raises the Scanner alert. After OK the scanner is
            // still open, which is why the next scan needs no new tap.
            session.Command("scan hello");
            session.WaitFor("== alert: Scanner ==");
            session.Command("answer OK");
            Assert.Contains("(scanner)", session.Phone.Screen);

            session.Command("scan " + session.ServerInfoCode);
            screen = session.WaitFor("[CONNEXION] (disabled)");
            // The lines are trimmed and compared whole, so the server name must be a line of its
            // own. Text such as "COCKTAIL DISTRIBUTION" would not satisfy this check.
            Assert.Contains("COCKTAIL", screen.Split('\n').Select(l => l.Trim()));
        }

        [Fact]
        public void Link_AtStartOrWhileRunning_OpensTheLoginToTheServerItCarries()
        {
            // The link is given at start and carries its own server name, AILLEURS, which the
            // login form must show instead of the test server's name.
            using var session = new PhoneSession("cocktailapp://http://127.0.0.1:5999/api?codesociete=SE&servername=AILLEURS");
            var screen = session.WaitFor("[CONNEXION] (disabled)");
            Assert.Contains("AILLEURS", screen);

            session.Command("back");
            session.WaitFor("VOUS N'AVEZ PAS DE PROFIL");
            // While the app runs, the same code the scanner reads is passed as a link with the
            // app's scheme in front of it.
            session.Command("link cocktailapp://" + session.ServerInfoCode);
            screen = session.WaitFor("[CONNEXION] (disabled)");
            Assert.Contains("COCKTAIL", screen);
        }

        [Fact]
        public void LogIn_StoresTheProfile_RunsTheFirstSync_OpensIt_AndListsIt()
        {
            using var session = new PhoneSession();
            session.Command("tap AJOUTER PROFIL");
            session.Command("scan " + session.ServerInfoCode);
            session.Command("type \"ADRESSE EMAIL\" rep@cocktail.test");
            // With only the e-mail filled in, the connect button stays disabled.
            Assert.Contains("[CONNEXION] (disabled)", session.Phone.Screen);
            session.Command("type \"MOT DE PASSE\" secret");
            // MENU appears only once the profile is open after its first synchronisation.
            session.WaitFor("[MENU]");

            var environment = AppEnvironment.Instance;
            var stored = UtilisateurBusinessModel.GetAll(environment.GetMasterDatabaseFile()).Single();
            // A tuple compares all four stored fields at once. "1,2" is the list of client codes
            // the user may work with.
            Assert.Equal(("rep@cocktail.test", "COCKTAIL", "SE", "1,2"), (stored.Email, stored.ServerName, stored.CodeSociete, stored.CodesClientsAutorises));
            Assert.Equal(stored.Code, environment.Utilisateur.Code);
            Assert.NotNull(environment.Parametre);
            Assert.Equal(1, environment.Client.Code);
            // Six finished transfers, one for each block of the first synchronisation.
            Assert.Equal(6, TransfertBusinessModel.GetAll(environment.GetProfileDatabaseFile()).Count(t => t.Statut == TransfertStatutEnum.Termine));

            session.Command("back");
            var screen = session.WaitFor("CarouselViewProfil (1 items):");
            Assert.Contains("rep@cocktail.test", screen);
        }

        [Fact]
        public void LogIn_Refused_ShowsTheServersAnswer_AndStaysOnTheForm()
        {
            using var session = new PhoneSession();
            session.Command("tap AJOUTER PROFIL");
            session.Command("scan " + session.ServerInfoCode);
            session.Command("type \"ADRESSE EMAIL\" rep@cocktail.test");
            session.Command("type \"MOT DE PASSE\" faux");

            Assert.Contains("Identifiant ou mot de passe incorrect", session.WaitFor("== alert: Connexion =="));
            // After the refusal alert the form is still there, with its button enabled again for
            // another try.
            var screen = session.Command("answer OK");
            Assert.Contains("[CONNEXION]", screen);
            Assert.DoesNotContain("[CONNEXION] (disabled)", screen);
            // A refused login stores nothing in the master database.
            Assert.Empty(UtilisateurBusinessModel.GetAll(AppEnvironment.Instance.GetMasterDatabaseFile()));
        }

        [Fact]
        public void SecondProfile_IsSwitchedToWithItsPassword_AndDeletedAfterTheQuestion()
        {
            using var session = new PhoneSession();
            session.LogIn();
            session.Command("tap MENU");
            session.Command("tap PROFILS");
            // LogIn from the profile list adds a second profile, and that profile becomes the open
            // one.
            session.LogIn("bar@cocktail.test");
            Assert.Equal("bar@cocktail.test", AppEnvironment.Instance.Utilisateur.Email);

            session.Command("tap MENU");
            session.Command("tap PROFILS");
            session.WaitFor("CarouselViewProfil (2 items):");
            // ProfilSuivant moves the carousel to the other profile, rep. Opening it needs that
            // profile's own password.
            session.Command("tap ProfilSuivant");
            Assert.Contains("Mot de passe incorrect", session.Command("type \"MOT DE PASSE\" faux"));
            session.Command("answer OK");
            Assert.DoesNotContain("CarouselViewProfil", session.Command("type \"MOT DE PASSE\" secret"));
            Assert.Equal("rep@cocktail.test", AppEnvironment.Instance.Utilisateur.Email);

            session.Command("tap MENU");
            session.Command("tap PROFILS");
            session.Command("tap ProfilSuivant");
            // The profile's folder is computed before deletion through a separate AppEnvironment
            // set to bar, which leaves the open profile in Instance unchanged.
            var bar = UtilisateurBusinessModel.GetAll(AppEnvironment.Instance.GetMasterDatabaseFile()).Single(u => u.Email == "bar@cocktail.test");
            var folder = new AppEnvironment { Utilisateur = bar }.GetProfileFolder();
            session.Command("tap Poubelle");
            // Answering Non keeps both profiles.
            session.Command("answer Non");
            Assert.Contains("CarouselViewProfil (2 items):", session.Phone.Screen);
            session.Command("tap Poubelle");
            Assert.Contains("Voulez-vous vraiment supprimer le profil bar@cocktail.test ?", session.Phone.Screen);
            var screen = session.Command("answer Oui");

            Assert.Contains("CarouselViewProfil (1 items):", screen);
            Assert.Equal("rep@cocktail.test", UtilisateurBusinessModel.GetAll(AppEnvironment.Instance.GetMasterDatabaseFile()).Single().Email);
            // Deleting a profile removes its row from the master database and also its folder.
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void Demo_OpensWithoutTheServer_AndStaysListedWithoutItsBin()
        {
            using var session = new PhoneSession();
            // With the network off, the demo must open from data that is already on the phone.
            session.Command("network off");
            session.Command("tap DEMO");
            session.WaitFor("[MENU]");

            var environment = AppEnvironment.Instance;
            Assert.True(environment.Utilisateur.ModeDemo);
            Assert.Equal("DEMO", environment.Utilisateur.ServerName);
            Assert.NotNull(environment.Parametre);
            // Two clients and 31 articles are the counts of the demo data.
            Assert.Equal(2, ClientBusinessModel.GetAll(environment.GetProfileDatabaseFile()).Count);
            Assert.Equal(31, ArticleBusinessModel.GetAll(environment.GetProfileDatabaseFile()).Count);
            // The free lines' justifications named by the demo's parameters are both there.
            Assert.Equal("PROMOTION", JustificatifPrixZeroBusinessModel.GetByCodeJustificatifPrixZero(environment.GetProfileDatabaseFile(), environment.Parametre.CodeJPZPromotion).Libelle);
            Assert.Equal("REMISE QUANTITATIVE", JustificatifPrixZeroBusinessModel.GetByCodeJustificatifPrixZero(environment.GetProfileDatabaseFile(), environment.Parametre.CodeJPZRemiseQuantitative).Libelle);

            session.Command("back");
            var screen = session.WaitFor("CarouselViewProfil (1 items):");
            Assert.Contains("DEMO", screen);
            // The demo profile is listed without a delete button.
            Assert.DoesNotContain("[Poubelle]", screen);
        }
    }
}
