/*
 * Runs one data synchronisation pass on a worker thread, with two static fields that turn away a
 * new call while a pass is recorded as running. The pass takes the current user's environment, or
 * failing that the last user who logged in, and fills in any schedule setting left at zero. It
 * then runs up to three stages in order: regular transfers, large-volume transfers, and inventory
 * for runs started from the menu. Each stage checks network access, the time window and the date
 * of the last transfer, and can be forced by action flags. It reports STARTED, PROGRESS and
 * FINISHED through MessagingCenter, and Stop cancels the pass through the shared token source.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CocktailApp.Services
{
    /// <summary>
    /// All state is static, so every caller and Stop share the same busy flags and token source.
    /// </summary>
    public static class BackgroundTaskService
    {
        /// <summary>
        /// Holds the caller's token source while a pass is in progress; a non-null value blocks new
        /// passes, and Stop cancels through it. Run sets it back to null when the pass ends, by any
        /// path.
        /// </summary>
        private static CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Set to true when a pass starts, and back to false when it ends or when Stop is called.
        /// </summary>
        public static bool IsExecuting { get; set; } = false;
        /// <summary>
        /// While false, Run returns at once and does nothing.
        /// </summary>
        public static bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Execute un task en arrière plan.
        /// </summary>
        public static async Task Run(CancellationTokenSource tokenSource, BackgroundTaskActionEnum action = BackgroundTaskActionEnum.None, bool background = true /* Background = tache de fond Sinon synchronisation via le menu déroulant */)
        {
            // A refused call returns a completed task with no work done and no message sent. After
            // Stop, IsExecuting is already false but the token source stays stored until the
            // cancelled pass unwinds, so calls are still refused until then.
            if (!IsExecuting && _cancellationTokenSource == null && IsEnabled)
            {
                IsExecuting = true;
                // Keeps the caller's source so that Stop can cancel this pass.
                _cancellationTokenSource = tokenSource;

                try
                {
                    // The token is also given to Task.Run, so a source cancelled before the
                    // delegate starts makes the await throw, which reaches the catch below.
                    await Task.Run(async () =>
                    {
                        // Vérifie que la tache n'a pas été annulée.
                        tokenSource.Token.ThrowIfCancellationRequested();

                        // Crée la base de données Master si elle n'existe pas.
                        if (background)
                        {
                            // Only background runs create databases; menu-triggered runs expect
                            // them to exist already.
                            AppEnvironment.Instance.CreateMasterDatabase();
                        }

                        // Récupère l'environnement de l'utilisateur courant.
                        AppEnvironment appEnvironment;
                        // The pass works on its own AppEnvironment object: one built from the
                        // shared instance, or a fresh one when the shared instance has no user
                        // yet.
                        if (AppEnvironment.Instance.Utilisateur == null)
                        {
                            appEnvironment = new AppEnvironment();

                            // Si cet appEnvironment n'est pas encore initialisé avec un Utilisateur alors on prend le dernier utilisateur connecté s'il existe
                            if (appEnvironment.Utilisateur == null)
                            {
                                try
                                {
                                    // Any failure is swallowed and Utilisateur stays null, which
                                    // makes the check below skip every stage.
                                    appEnvironment.Utilisateur = UtilisateurBusinessModel.GetLastLogin(appEnvironment.GetMasterDatabaseFile());
                                }
                                catch (Exception)
                                { }
                            }
                        }
                        else
                        {
                            // Built from the shared instance, which has a user at this point.
                            appEnvironment = new AppEnvironment(AppEnvironment.Instance);
                        }

                        // With no user, or a demo user, nothing is synchronised and the pass ends
                        // normally.
                        if (appEnvironment.Utilisateur != null && !appEnvironment.Utilisateur.ModeDemo)
                        {
                            // Crée la base de données de l'utilisateur si elle n'existe pas.
                            if (background)
                            {
                                appEnvironment.CreateProfileDatabase();
                            }

                            // Récupère les paramètres de l'utilisateur.
                            appEnvironment.Parametre = ParametreBusinessModel.Get(appEnvironment.GetProfileDatabaseFile(), 1);
                            if (appEnvironment.Parametre == null)
                            {
                                // Fallback schedule: window from 800 to 2000 in HHMM form (08:00
                                // to 20:00), every 15 minutes.
                                appEnvironment.Parametre = new ParametreEntity { DebutSynchronisation = 800, FinSynchronisation = 2000, IntervalleSynchronisation = 15 }; // Normalement cette ligne ne doit jamais arriver
                            }
                            else
                            {
                                // Pour eviter les erreurs dans les valeurs
                                if (appEnvironment.Parametre.IntervalleSynchronisation == 0)
                                {
                                    // Each zero value is replaced on its own, so valid settings
                                    // that are not zero are kept.
                                    appEnvironment.Parametre.IntervalleSynchronisation = 15;
                                }
                                if (appEnvironment.Parametre.DebutSynchronisation == 0)
                                {
                                    appEnvironment.Parametre.DebutSynchronisation = 800;
                                }
                                if (appEnvironment.Parametre.FinSynchronisation == 0)
                                {
                                    appEnvironment.Parametre.FinSynchronisation = 2000;
                                }
                            }

                            // Splits the HHMM form into hours and minutes, for example 830 gives 8
                            // and 30, and 2000 gives 20 and 0.
                            int heureDebut = appEnvironment.Parametre.DebutSynchronisation / 100;
                            int minuteDebut = appEnvironment.Parametre.DebutSynchronisation % 100;

                            int heureFin = appEnvironment.Parametre.FinSynchronisation / 100;
                            int minuteFin = appEnvironment.Parametre.FinSynchronisation % 100;

                            // Instancie la synchronisation.
                            var synchroService = new SynchroService(appEnvironment);
                            // flagSync is worked out again before each stage, because network
                            // access can change during a long transfer.
                            bool flagSync = true;

                            // Synchro Commande
                            bool syncCommande = false;
                            // Tests the RunSynchroCourte bit, which forces the regular stage.
                            syncCommande = (action & BackgroundTaskActionEnum.RunSynchroCourte) == BackgroundTaskActionEnum.RunSynchroCourte;

                            // Validated orders still waiting force the regular stage, outside the
                            // window and before the interval ends, and post a notification that a
                            // transfer is under way.
                            if (CommandeBusinessModel.GetAllByStatut(appEnvironment.GetProfileDatabaseFile(), CommandeStatutEnum.Validee).Any())
                            {
                                syncCommande = true;
                                DependencyEnvironment.Container.GetInstance<INotificationService>().CreateNotification(AppConstants.NOTIFICATION_COMMANDE_EN_COURS_DE_TRANSFERT, "CocktailApp : Commandes", "Transfert en cours d'une ou plusieurs commande(s)", false, false, false);
                            }

                            // On lance la syncho en fonction de l'intervalle de synchronisation
                            flagSync = Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.Unknown;

                            /*----- TRANSFERTS NORMAUX -----*/

                            try
                            {
                                // Takes the last transfer of any regular type with any status, so
                                // a failed or stopped attempt also restarts the interval count.
                                var lastTransfertSynchro = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Societe | TransfertTypeEnum.Article | TransfertTypeEnum.Tarif | TransfertTypeEnum.Client | TransfertTypeEnum.Image | TransfertTypeEnum.Commande, TransfertStatutEnum.Encours | TransfertStatutEnum.Termine | TransfertStatutEnum.Erreur | TransfertStatutEnum.Arrete);
                                // && binds tighter than ||, so this reads flagSync && ((interval
                                // elapsed && inside window) || syncCommande); forcing still needs
                                // network access. Example: interval 15, last start 10:00, now
                                // 10:20, window 08:00 to 20:00 gives a run; at 20:05 nothing runs
                                // unless forced. A Started string that DateTime.Parse cannot read
                                // throws FormatException, which the catch below swallows.
                                if (flagSync && ((lastTransfertSynchro == null || DateTime.Parse(lastTransfertSynchro.Started).AddMinutes(appEnvironment.Parametre.IntervalleSynchronisation) < DateTime.Now) && DateTime.Now.Date.AddHours(heureDebut).AddMinutes(minuteDebut) <= DateTime.Now && DateTime.Now.Date.AddHours(heureFin).AddMinutes(minuteFin) > DateTime.Now || syncCommande))
                                {
                                    // FINISHED is sent in finally even when this block is skipped,
                                    // so listeners can get FINISHED without STARTED.
                                    MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "STARTED");
                                    await synchroService.StartSynchro(tokenSource.Token, TransfertTypeEnum.Societe | TransfertTypeEnum.Article | TransfertTypeEnum.Tarif | TransfertTypeEnum.Client | TransfertTypeEnum.Image | TransfertTypeEnum.Commande, new Progress<ProgressionSynchro>(item =>
                                    {
                                        // The Progress object is built inside Task.Run, so
                                        // PROGRESS messages may arrive on a worker thread rather
                                        // than the UI thread.
                                        MessagingCenter.Send(new SynchronisationMessage(), "PROGRESS", item);
                                    }));
                                }
                            }
                            // On ne tiens pas compte des erreurs de synchro
                            catch (ArgumentNullException)
                            { }
                            catch (FormatException)
                            { }
                            catch (TaskCanceledException)
                            { }
                            catch (Exception)
                            { }
                            finally
                            {
                                action &= ~BackgroundTaskActionEnum.RunSynchroCourte;
                                MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "FINISHED");
                                // Errors in the stage are swallowed above, including
                                // TaskCanceledException, so this check is what actually stops the
                                // pass after Stop. It throws out of Task.Run into the outer catch
                                // and skips the later stages.
                                tokenSource.Token.ThrowIfCancellationRequested();
                            }

                            /*----- RAPPEL COMMANDE EN MEME TEMPS QUE LA SYNCHRO -----*/

                            var commandes = CommandeBusinessModel.GetAllByStatut(appEnvironment.GetProfileDatabaseFile(), CommandeStatutEnum.Validee);
                            // Orders still validated more than 30 minutes after DateValidation
                            // raise a reminder notification. This parse is outside any try block,
                            // so a date that cannot be read ends the pass and the exception
                            // reaches the caller.
                            if (commandes.Where(item => DateTime.Parse(item.DateValidation).AddMinutes(30) < DateTime.Now).Any())
                            {
                                DependencyEnvironment.Container.GetInstance<INotificationService>().CreateNotification(AppConstants.NOTIFICATION_COMMANDE_NON_TRANSFEREE, "CocktailApp : Commandes", "Attention : Au moins une de vos commandes validées n'a pas été transférée", true, true, false);
                            }
                            // When no validated orders remain, both order notifications are
                            // removed.
                            if (!commandes.Any())
                            {
                                DependencyEnvironment.Container.GetInstance<INotificationService>().CancelNotification(AppConstants.NOTIFICATION_COMMANDE_NON_TRANSFEREE);
                                DependencyEnvironment.Container.GetInstance<INotificationService>().CancelNotification(AppConstants.NOTIFICATION_COMMANDE_EN_COURS_DE_TRANSFERT);
                            }

                            /*----- TRANSFERTS GROS VOLUMES / TIMIDE / POSSEDES -----*/

                            bool syncArchives = false;
                            // Tests the RunSynchroImage bit, which forces the large-volume stage.
                            syncArchives = (action & BackgroundTaskActionEnum.RunSynchroImage) == BackgroundTaskActionEnum.RunSynchroImage;

                            flagSync = Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.Unknown;

                            try
                            {
                                // All four lookups below ask the profile database for the last
                                // completed Client transfer.
                                TransfertEntity bigTransfert = null;
                                var lastTransfertSales = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Client, TransfertStatutEnum.Termine);
                                var lastTransfertProprietes = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Client, TransfertStatutEnum.Termine);
                                var lastTransfertPossedes = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Client, TransfertStatutEnum.Termine);
                                var lastTransfertTimides = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Client, TransfertStatutEnum.Termine);

                                // bigTransfert starts as null, so it takes lastTransfertSales when
                                // that exists. Each later lookup replaces it when that lookup is
                                // null or started on an earlier day. A null lookup therefore
                                // leaves bigTransfert null, and the stage is then due.
                                if (lastTransfertSales != null && (bigTransfert == null || DateTime.Parse(lastTransfertSales.Started).Date < DateTime.Parse(bigTransfert.Started).Date))
                                {
                                    bigTransfert = lastTransfertSales;
                                }
                                if (lastTransfertProprietes == null || (bigTransfert != null && DateTime.Parse(lastTransfertProprietes.Started).Date < DateTime.Parse(bigTransfert.Started).Date))
                                {
                                    bigTransfert = lastTransfertProprietes;
                                }
                                if (lastTransfertPossedes == null || (bigTransfert != null && DateTime.Parse(lastTransfertPossedes.Started).Date < DateTime.Parse(bigTransfert.Started).Date))
                                {
                                    bigTransfert = lastTransfertPossedes;
                                }
                                if (lastTransfertTimides == null || (bigTransfert != null && DateTime.Parse(lastTransfertTimides.Started).Date < DateTime.Parse(bigTransfert.Started).Date))
                                {
                                    bigTransfert = lastTransfertTimides;
                                }

                                // Same operator order as the regular stage: network and ((no
                                // record, or record from before today, and inside window) or
                                // syncArchives). Example: last completed yesterday at 18:00, now
                                // 09:00 with window 08:00 to 20:00, gives a run; once a transfer
                                // completes today, the stage waits until the next day unless
                                // forced.
                                if (flagSync && ((bigTransfert == null || DateTime.Parse(bigTransfert.Started).Date < DateTime.Now.Date) && DateTime.Now.Date.AddHours(heureDebut).AddMinutes(minuteDebut) <= DateTime.Now && DateTime.Now.Date.AddHours(heureFin).AddMinutes(minuteFin) > DateTime.Now || syncArchives)) // Il faut que ce soit la première synchro de la journée
                                {
                                    // Starts as Indefini. If no check below matches, for example
                                    // when syncArchives forces a background run after all four
                                    // transfers already ran today, Indefini is what StartSynchro
                                    // receives.
                                    TransfertTypeEnum tt = TransfertTypeEnum.Indefini;
                                    // Background runs stop at the first lookup, in a fixed order,
                                    // that is missing or from an earlier day. Menu runs combine
                                    // every lookup that is out of date.
                                    if (background)
                                    {
                                        if (lastTransfertSales == null || DateTime.Parse(lastTransfertSales.Started).Date < DateTime.Now.Date)
                                        {
                                            tt = TransfertTypeEnum.Client;
                                        }
                                        else
                                        {
                                            if (lastTransfertProprietes == null || DateTime.Parse(lastTransfertProprietes.Started).Date < DateTime.Now.Date)
                                            {
                                                tt = TransfertTypeEnum.Client;
                                            }
                                            else
                                            {
                                                if (lastTransfertPossedes == null || DateTime.Parse(lastTransfertPossedes.Started).Date < DateTime.Now.Date)
                                                {
                                                    tt = TransfertTypeEnum.Client;
                                                }
                                                else
                                                {
                                                    if (lastTransfertTimides == null || DateTime.Parse(lastTransfertTimides.Started).Date < DateTime.Now.Date)
                                                    {
                                                        tt = TransfertTypeEnum.Client;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Here syncArchives counts as out of date, so a forced
                                        // menu run always includes Client.
                                        if (lastTransfertSales == null || DateTime.Parse(lastTransfertSales.Started).Date < DateTime.Now.Date || syncArchives)
                                        {
                                            tt |= TransfertTypeEnum.Client;
                                        }
                                        if (lastTransfertProprietes == null || DateTime.Parse(lastTransfertProprietes.Started).Date < DateTime.Now.Date || syncArchives)
                                        {
                                            tt |= TransfertTypeEnum.Client;
                                        }
                                        if (lastTransfertPossedes == null || DateTime.Parse(lastTransfertPossedes.Started).Date < DateTime.Now.Date || syncArchives)
                                        {
                                            tt |= TransfertTypeEnum.Client;
                                        }
                                        if (lastTransfertTimides == null || DateTime.Parse(lastTransfertTimides.Started).Date < DateTime.Now.Date || syncArchives)
                                        {
                                            tt |= TransfertTypeEnum.Client;
                                        }
                                    }

                                    // Same STARTED, PROGRESS and FINISHED sequence as the regular
                                    // stage, with the type chosen above.
                                    MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "STARTED");
                                    await synchroService.StartSynchro(tokenSource.Token, tt, new Progress<ProgressionSynchro>(item =>
                                    {
                                        MessagingCenter.Send(new SynchronisationMessage(), "PROGRESS", item);
                                    }));
                                }
                            }
                            catch (ArgumentNullException)
                            { }
                            catch (FormatException)
                            { }
                            catch (TaskCanceledException)
                            { }
                            catch (Exception)
                            { }
                            finally
                            {
                                action &= ~BackgroundTaskActionEnum.RunSynchroImage;
                                MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "FINISHED");
                                // Same as after the regular stage: the pass stops here if it was
                                // cancelled, and the inventory stage does not start.
                                tokenSource.Token.ThrowIfCancellationRequested();
                            }

                            /*----- INVENTAIRES -----*/

                            // Si tache appelé par le menu déroulant alors on synchronise tout
                            if (!background)
                            {
                                // Tests the RunSynchroLongue bit, which forces the inventory
                                // stage.
                                bool syncInventaire = false;
                                syncInventaire = (action & BackgroundTaskActionEnum.RunSynchroLongue) == BackgroundTaskActionEnum.RunSynchroLongue;

                                flagSync = Connectivity.NetworkAccess == NetworkAccess.Internet || Connectivity.NetworkAccess == NetworkAccess.Unknown;

                                try
                                {
                                    // Only the last completed Article transfer counts for the
                                    // daily inventory check.
                                    var lastTransfertInventaire = TransfertBusinessModel.GetLast(appEnvironment.GetProfileDatabaseFile(), TransfertTypeEnum.Article, TransfertStatutEnum.Termine);

                                    // Same daily rule as the large-volume stage: due once per
                                    // calendar day inside the window, or whenever RunSynchroLongue
                                    // is set, and always only with network access.
                                    if (flagSync && ((lastTransfertInventaire == null || DateTime.Parse(lastTransfertInventaire.Started).Date < DateTime.Now.Date) && DateTime.Now.Date.AddHours(heureDebut).AddMinutes(minuteDebut) <= DateTime.Now && DateTime.Now.Date.AddHours(heureFin).AddMinutes(minuteFin) > DateTime.Now || syncInventaire))
                                    {
                                        MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "STARTED");
                                        await synchroService.StartSynchro(tokenSource.Token, TransfertTypeEnum.Article, new Progress<ProgressionSynchro>(item =>
                                        {
                                            MessagingCenter.Send(new SynchronisationMessage(), "PROGRESS", item);
                                        }));
                                    }
                                }
                                // On ne tiens pas compte des erreurs
                                catch (ArgumentNullException)
                                { }
                                catch (FormatException)
                                { }
                                catch (TaskCanceledException)
                                { }
                                catch (Exception)
                                { }
                                finally
                                {
                                    action &= ~BackgroundTaskActionEnum.RunSynchroLongue;
                                    MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "FINISHED");
                                    // Stops the pass here if it was cancelled during the inventory
                                    // stage.
                                    tokenSource.Token.ThrowIfCancellationRequested();
                                }
                            }

                            // Final cancellation check; it is also reached in background runs,
                            // which skip the inventory stage.
                            tokenSource.Token.ThrowIfCancellationRequested();
                        }
                    }, tokenSource.Token);
                }
                catch (Exception ex)
                {
                    // Clears the busy state before rethrowing, so later calls to Run are accepted
                    // again. The caller sees cancellation, or errors raised outside the per-stage
                    // try blocks, such as database errors or the DateValidation parse.
                    _cancellationTokenSource = null;
                    IsExecuting = false;
                    throw (ex); // On rethrow de l'exception du serveur distant
                }

                // Normal end, also reached when there is no user or a demo user; clearing both
                // fields lets the next call through.
                _cancellationTokenSource = null;
                IsExecuting = false;
            }
        }

        /// <summary>
        /// Stop le Task en arrière plan.
        /// </summary>
        public static void Stop()
        {
            // With no stored source, Stop does nothing. Otherwise it signals the token, and the
            // pass stops at its next cancellation check. IsExecuting becomes false at once, but
            // the source stays stored until Run finishes unwinding.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                IsExecuting = false;
            }
        }
    }
}
