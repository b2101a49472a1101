// The synchronisation after the login, the forced and the background synchronisation, the
// transfer history; the incremental reads (a changed and a removed row) and the error path.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Models;
using Xamarin.Forms;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    [Collection("App")]
    public class SyncTests
    {
        /// <summary>
        /// These are the six blocks in the order the history lists its groups. The first-sync test
        /// compares the whole sequence, so this order must match the screen.
        /// </summary>
        static readonly string[] Blocs = { "COMMANDES", "IMAGES", "HISTORIQUES", "TARIFICATIONS", "ARTICLES", "PLATEFORMES" };

        /// <summary>
        /// Opens the transfer history from the menu and returns it once its VIDER button is shown.
        /// </summary>
        static string Historique(PhoneSession session)
        {
            session.Command("tap MENU");
            session.Command("tap TRANSFERTS");
            return session.WaitFor("[VIDER]");
        }

        // The transfers (group headers) of the history, newest first.
        static string[] Groupes(string screen) => screen.Split(Environment.NewLine).Select(l => l.Trim()).Where(l => l.StartsWith("-- ")).ToArray();

        /// <summary>
        /// The path is re-read on each use, so it follows whichever profile is in use when called,
        /// after a login or on the DEMO profile.
        /// </summary>
        static string Profil => AppEnvironment.Instance.GetProfileDatabaseFile();

        [Fact]
        public void FirstSync_HistoryShowsEachBlockWithItsTablesAndCounts_ReportPostedAndImagesSaved()
        {
            using var session = new PhoneSession();
            session.LogIn();

            var screen = Historique(session);
            // Each header is cut at its second ' | ' to keep the name and status. For '-- ARTICLES
            // | TERMINÉ | …' the first separator is at 11, the search resumes at 14, and the cut
            // leaves '-- ARTICLES | TERMINÉ'. A header with a single separator makes Substring
            // throw.
            Assert.Equal(Blocs.Select(b => "-- " + b + " | TERMINÉ"), Groupes(screen).Select(l => l.Substring(0, l.IndexOf(" | ", l.IndexOf(" | ") + 3))));
            screen = session.Command("tap ARTICLES");
            Assert.Contains("Famille | TERMINÉ", screen);
            // This is the number of families the server serves, expected both in the history's
            // count and in the report posted back.
            var familles = session.Data("famille.json").Count;
            Assert.Contains("ÉLÉMENTS : " + familles, session.Command("tap Famille"));
            Assert.DoesNotContain("== popup ==", session.Command("tap FERMER"));

            var rapport = File.ReadAllText(Path.Combine(session.DataDir, "transfertlignes.log"));
            Assert.Contains("\"trltablenom\":\"Famille\",", rapport);
            Assert.Contains("\"trlnombreelements\":" + familles + ",", rapport);
            // Siret 12345678900017 has 14 digits, beyond int's range, so both stored rows must
            // keep it whole as a long.
            Assert.True(File.Exists(Path.Combine(AppEnvironment.Instance.GetProfilePictureFolder(), "societe", "1.png")));
            Assert.Equal(12345678900017, SocieteBusinessModel.GetAll(Profil).Single().Siret);
            Assert.Equal(12345678900017, EntrepotBusinessModel.GetAll(Profil).Single().Siret);
        }

        [Fact]
        public void History_ViderEmptiesItAfterAsking()
        {
            using var session = new PhoneSession();
            session.LogIn();
            Historique(session);
            var transferts = TransfertBusinessModel.GetAll(Profil).Count;
            var lignes = TransfertLigneBusinessModel.GetAll(Profil).Count;

            session.Command("tap VIDER");
            session.WaitFor("Voulez-vous vraiment vider l'historique ?");
            // Answering Non leaves both history tables exactly as counted before.
            var screen = session.Command("answer Non");
            Assert.DoesNotContain("Historique des transferts vidé", screen);
            Assert.Contains("-- PLATEFORMES | TERMINÉ", screen);
            Assert.Equal(transferts, TransfertBusinessModel.GetAll(Profil).Count);
            Assert.Equal(lignes, TransfertLigneBusinessModel.GetAll(Profil).Count);

            session.Command("tap VIDER");
            session.WaitFor("Voulez-vous vraiment vider l'historique ?");
            screen = session.Command("answer Oui");
            Assert.Contains("(toast: Historique des transferts vidé)", screen);
            session.WaitFor("PAS DE TRANSFERTS");
            Assert.Empty(TransfertBusinessModel.GetAll(Profil));
            Assert.Empty(TransfertLigneBusinessModel.GetAll(Profil));
        }

        // FORCER SYNCHRONISATION right after the login: the scheduled sync is not due (interval), the inventory block
        // (articles) runs; its incremental reads bring a changed family and drop a removed one.
        [Fact]
        public void ForcedSync_RightAfterLogin_RunsTheInventoryBlock_WithChangedAndDeletedRows()
        {
            using var session = new PhoneSession();
            session.LogIn();
            var familles = Path.Combine(session.DataDir, "famille.json");
            // The served family file is edited before forcing the sync: one label is renamed and
            // the ANISE row is removed. That Replace matches only if the row is followed by a
            // comma and a newline; otherwise nothing is removed and the final check fails.
            File.WriteAllText(familles, File.ReadAllText(familles)
                .Replace("\"BIERE EN BOUTEILLE\"", "\"BIERE BOUTEILLE 33CL\"")
                .Replace("{\"famcode\":201,\"famlibe\":\"ANISE\",\"rfacode\":2},\n", ""));
            Historique(session);

            session.Command("tap FORCER SYNCHRONISATION");
            // 7 is the 6 transfers of the login plus the forced one, and SpinUntil gives false
            // after PhoneSession.Limit, which fails the assertion. Waiting for IsExecuting to drop
            // as well means the sync has finished before the history is read.
            Assert.True(SpinWait.SpinUntil(() => TransfertBusinessModel.GetAll(Profil).Count == 7 && !Services.BackgroundTaskService.IsExecuting, PhoneSession.Limit));

            var screen = Historique(session);
            Assert.StartsWith("-- ARTICLES | TERMINÉ", Groupes(screen).First());
            Assert.Contains("Famille | TERMINÉ", session.Command("tap ARTICLES"));
            // Only one element moved for Famille here, whereas the first sync counted every
            // family.
            Assert.Contains("ÉLÉMENTS : 1", session.Command("tap Famille"));
            session.Command("tap FERMER");
            var famillesTelephone = FamilleBusinessModel.GetAll(Profil);
            Assert.Equal("BIERE BOUTEILLE 33CL", famillesTelephone.Single(f => f.Code == 102).Libelle);
            Assert.DoesNotContain(famillesTelephone, f => f.Code == 201);
        }

        // The scheduled job runs the background sync once the interval of Parametre has gone since the last one.
        [Fact]
        public void Job_RunsTheBackgroundSync_WhenTheIntervalHasGone()
        {
            using var session = new PhoneSession();
            session.LogIn();
            // The job runs right after the login's sync, and the count below shows it started
            // none.
            Assert.Contains("(job 110 ran)", session.Command("job"));
            Assert.Equal(6, TransfertBusinessModel.GetAll(Profil).Count); // last sync less than 15 minutes ago

            var transferts = TransfertBusinessModel.GetAll(Profil);
            // Moving every Started 20 minutes back makes the last sync older than the interval, so
            // the next job run syncs.
            transferts.ForEach(t => t.Started = DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss.fff"));
            TransfertBusinessModel.UpdateAll(Profil, transferts);
            session.Command("job");

            var screen = Historique(session);
            // There are 12 finished groups: the 6 blocks of the login sync and 6 more from the
            // job.
            Assert.Equal(12, screen.Split(Environment.NewLine).Count(l => l.Contains(" | TERMINÉ | ")));
        }

        [Fact]
        public void Job_OnADemoProfile_DoesNothing()
        {
            using var session = new PhoneSession();
            int demarrees = 0;
            var abonne = new object();
            // Counts sync starts, using Interlocked because the message may arrive on another
            // thread.
            MessagingCenter.Subscribe<SynchronisationMessage>(abonne, "STARTED", sender => Interlocked.Increment(ref demarrees));
            try
            {
                session.Command("tap DEMO");
                session.WaitFor("[MENU]");

                Assert.Contains("(job 110 ran)", session.Command("job"));
                Assert.Equal(0, demarrees);
                Assert.Empty(TransfertBusinessModel.GetAll(Profil));
            }
            finally
            {
                // MessagingCenter is static, so the subscription is removed even when an assertion
                // fails; left in place, it would react in later tests.
                MessagingCenter.Unsubscribe<SynchronisationMessage>(abonne, "STARTED");
            }
        }

        // The server goes away during a sync: the block ends in error and the history says so.
        [Fact]
        public void ServerStoppedDuringASync_TheBlockEndsInErrorInTheHistory()
        {
            using var session = new PhoneSession();
            session.LogIn();
            var abonne = new object();
            // Each PROGRESS message stops the server, so the block running when the first one
            // arrives loses the server mid-transfer.
            MessagingCenter.Subscribe<SynchronisationMessage, ProgressionSynchro>(abonne, "PROGRESS", (sender, progression) => session.StopServer());
            try
            {
                Historique(session);
                session.Command("tap FORCER SYNCHRONISATION");
                Assert.True(SpinWait.SpinUntil(() => TransfertBusinessModel.GetAll(Profil).Count == 7 && !Services.BackgroundTaskService.IsExecuting, PhoneSession.Limit));
            }
            finally
            {
                MessagingCenter.Unsubscribe<SynchronisationMessage, ProgressionSynchro>(abonne, "PROGRESS");
            }

            var screen = Historique(session);
            // The newest group is the forced inventory block, ending in error.
            Assert.StartsWith("-- ARTICLES | EN ERREUR", Groupes(screen).First());
        }
    }
}
