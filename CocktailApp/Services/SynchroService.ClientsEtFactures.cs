/*
 * Copies six tables from the web service into the local profile database: professional categories,
 * clients, warehouses, discount exceptions, price exceptions and invoices, with one method per
 * table. Each method logs its run as a TransfertLigneEntity under the caller's transfer code,
 * keyed by a table name. It picks a partial sync from the last finished run's reference time, or a
 * full sync, and stores the line as Encours before any network call. It then applies server
 * deletions and server rows to the local table, and finally updates the same line with its status,
 * row count and end time. Timestamps use two formats: "yyyy-MM-dd HH:mm:ss.fff" locally and
 * "yyyy-MM-dd-HH.mm.ss.ffffff" towards the web service.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Syncs the professional category table. With complet false it asks only for changes since
        /// the last run stored as Termine for "CategorieProfessionnelle", and with complet true, or
        /// with no such run, it reloads the whole table. Only CocktailWebserviceException is caught
        /// and recorded on the line. Any other exception escapes before the final Update, so the
        /// stored line keeps the Encours status.
        /// </summary>
        public async Task GetCategoriesProfessionnelles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "CategorieProfessionnelle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            // A full sync skips the history lookup, so tmsact stays null and every later step
            // takes its full-sync branch.
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                // GetLast filters on Termine, so runs that ended in Erreur or never finished are
                // never used as a starting point. A table with no finished run falls back to a
                // full sync.
                if (last?.TsReference != null)
                {
                    // Turns the stored local format into the web service format. The fraction gets
                    // three more digits, so ".123" becomes ".123000". DateTime.Parse reads the
                    // stored text with the current culture.
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            // Partiel is decided here, before the line is first written. It records whether a
            // reference time was found, not the value of complet.
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            // Both calls inside the block can throw CocktailWebserviceException. If the deletion
            // read succeeds and the later ReadAll fails, the deletions already applied locally
            // stay in place.
            try
            {
                // Collecte et intégration des éléments supprimés depuis la date de synchronisation
                if (tmsact != null)
                {
                    // Stamps the shared webservice object with the current time in the same
                    // six-digit-fraction format as tmsact. This is done again before each request,
                    // so every call carries its own send time.
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // Asks for the keys of rows removed on the server after tmsact. A null or
                    // empty answer leaves the local table untouched.
                    var data = await CategorieProfessionnelleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (data?.Count > 0)
                    {
                        CategorieProfessionnelleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), data);
                    }
                }

                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // With tmsact null this returns every row. Otherwise it returns rows added or
                // changed after tmsact.
                var result = await CategorieProfessionnelleApiManager.ReadAll(cocktailWebservice, tmsact);
                // The local table is emptied only after ReadAll has returned. If the read throws,
                // control jumps to the catch and the old local rows survive the failed full sync.
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    CategorieProfessionnelleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // A null or empty result writes nothing. NombreElements then stays 0, while the
                // status still becomes Termine.
                if (result?.Count > 0)
                {
                    var items = result.Select(item => new CategorieProfessionnelleEntity(item)).ToList();
                    // Enregistrement des éléments en base de donnée locale
                    CategorieProfessionnelleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    // Counts rows received from ReadAll only. Rows deleted by the ReadDeleted pass
                    // are not included.
                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                // Stores only the exception message. TsReference and Ended are still written
                // below, but GetLast ignores Erreur lines, so the next partial sync starts from
                // the last successful run instead.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            // The reference is the time this run started, not the time it ended. Server changes
            // made while the transfer ran are therefore newer than the reference and are read
            // again by the next partial sync instead of being skipped.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Updates the row inserted before the try block, moving it from Encours to its final
            // status with its count, message and end time.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the client table with the same partial/full logic as the other methods. It adds a
        /// fallback to a full read when no client exists locally, and it expands each client's
        /// call, visit and delivery schedule lists into one flag and one time field per weekday.
        /// </summary>
        public async Task GetClients(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Client",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // With an empty local client table, an incremental read would bring only recent
                // changes and leave most clients missing, so the code switches to a full read.
                // Partiel has already been stored as true by the Insert above and is not changed
                // by this switch.
                var firstClient = ClientBusinessModel.GetFirst(_appEnvironment.GetProfileDatabaseFile());
                if (firstClient == null)
                {
                    // Bascule en synchro complète si aucun client
                    tmsact = null;
                }

                // Collecte et intégration des éléments supprimés depuis la date de synchronisation
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var data = await ClientApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (data?.Count > 0)
                    {
                        ClientBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), data);
                    }
                }

                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var result = await ClientApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    ClientBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                if (result?.Count > 0)
                {
                    // Each ClientDTO becomes a ClientEntity. The DTO's schedule lists become
                    // per-day columns, because the entity holds fixed weekday columns.
                    var items = new List<ClientEntity>();
                    foreach (ClientDTO client in result)
                    {
                        // All 21 day flags are set to false first. A day missing from the DTO's
                        // lists therefore reads as false whatever the ClientEntity constructor
                        // produced. The matching Heure fields are not reset and keep the
                        // constructor's values for such days.
                        var item = new ClientEntity(client)
                        {
                            AppelLundi = false,
                            AppelMardi = false,
                            AppelMercredi = false,
                            AppelJeudi = false,
                            AppelVendredi = false,
                            AppelSamedi = false,
                            AppelDimanche = false,
                            VisiteLundi = false,
                            VisiteMardi = false,
                            VisiteMercredi = false,
                            VisiteJeudi = false,
                            VisiteVendredi = false,
                            VisiteSamedi = false,
                            VisiteDimanche = false,
                            LivraisonLundi = false,
                            LivraisonMardi = false,
                            LivraisonMercredi = false,
                            LivraisonJeudi = false,
                            LivraisonVendredi = false,
                            LivraisonSamedi = false,
                            LivraisonDimanche = false
                        };
                        // Each client must carry non-null Appels, Visites and Livraisons lists
                        // whose entries have a non-null Jour. Otherwise ToLower or the foreach
                        // throws an exception other than CocktailWebserviceException.
                        foreach (HoraireDTO appel in client.Appels)
                        {
                            // Matching is case-insensitive through ToLower, so "Lundi" and "LUNDI"
                            // both set the Monday fields. A Jour outside the seven French day
                            // names matches no case and is ignored. If the same day appears twice,
                            // the later entry's Heure overwrites the earlier one.
                            switch (appel.Jour.ToLower())
                            {
                                case "lundi":
                                    item.AppelLundi = true;
                                    item.HeureAppelLundi = appel.Heure;
                                    break;
                                case "mardi":
                                    item.AppelMardi = true;
                                    item.HeureAppelMardi = appel.Heure;
                                    break;
                                case "mercredi":
                                    item.AppelMercredi = true;
                                    item.HeureAppelMercredi = appel.Heure;
                                    break;
                                case "jeudi":
                                    item.AppelJeudi = true;
                                    item.HeureAppelJeudi = appel.Heure;
                                    break;
                                case "vendredi":
                                    item.AppelVendredi = true;
                                    item.HeureAppelVendredi = appel.Heure;
                                    break;
                                case "samedi":
                                    item.AppelSamedi = true;
                                    item.HeureAppelSamedi = appel.Heure;
                                    break;
                                case "dimanche":
                                    item.AppelDimanche = true;
                                    item.HeureAppelDimanche = appel.Heure;
                                    break;
                            }
                        }
                        // Visits follow the same day mapping as calls and fill the Visite* flags
                        // and HeureVisite* times independently of them.
                        foreach (HoraireDTO visite in client.Visites)
                        {
                            switch (visite.Jour.ToLower())
                            {
                                case "lundi":
                                    item.VisiteLundi = true;
                                    item.HeureVisiteLundi = visite.Heure;
                                    break;
                                case "mardi":
                                    item.VisiteMardi = true;
                                    item.HeureVisiteMardi = visite.Heure;
                                    break;
                                case "mercredi":
                                    item.VisiteMercredi = true;
                                    item.HeureVisiteMercredi = visite.Heure;
                                    break;
                                case "jeudi":
                                    item.VisiteJeudi = true;
                                    item.HeureVisiteJeudi = visite.Heure;
                                    break;
                                case "vendredi":
                                    item.VisiteVendredi = true;
                                    item.HeureVisiteVendredi = visite.Heure;
                                    break;
                                case "samedi":
                                    item.VisiteSamedi = true;
                                    item.HeureVisiteSamedi = visite.Heure;
                                    break;
                                case "dimanche":
                                    item.VisiteDimanche = true;
                                    item.HeureVisiteDimanche = visite.Heure;
                                    break;
                            }
                        }
                        // Deliveries follow the same mapping and fill the Livraison* fields. A
                        // client can have a call, a visit and a delivery on the same day.
                        foreach (HoraireDTO livraison in client.Livraisons)
                        {
                            switch (livraison.Jour.ToLower())
                            {
                                case "lundi":
                                    item.LivraisonLundi = true;
                                    item.HeureLivraisonLundi = livraison.Heure;
                                    break;
                                case "mardi":
                                    item.LivraisonMardi = true;
                                    item.HeureLivraisonMardi = livraison.Heure;
                                    break;
                                case "mercredi":
                                    item.LivraisonMercredi = true;
                                    item.HeureLivraisonMercredi = livraison.Heure;
                                    break;
                                case "jeudi":
                                    item.LivraisonJeudi = true;
                                    item.HeureLivraisonJeudi = livraison.Heure;
                                    break;
                                case "vendredi":
                                    item.LivraisonVendredi = true;
                                    item.HeureLivraisonVendredi = livraison.Heure;
                                    break;
                                case "samedi":
                                    item.LivraisonSamedi = true;
                                    item.HeureLivraisonSamedi = livraison.Heure;
                                    break;
                                case "dimanche":
                                    item.LivraisonDimanche = true;
                                    item.HeureLivraisonDimanche = livraison.Heure;
                                    break;
                            }
                        }
                        // The built entities are collected here and written once after the loop
                        // with a single InsertOrReplaceAll call, not one database call per client.
                        items.Add(item);
                    }
                    // Enregistrement des éléments en base de donnée locale
                    ClientBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    // result.Count equals items.Count here, because every DTO produces exactly one
                    // entity whatever its schedules contain.
                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the warehouse table under the name "Entrepot". It follows the same sequence:
        /// history lookup, Encours insert, deletion pass in partial mode, full or incremental read,
        /// local replace, and final update of the transfer line.
        /// </summary>
        public async Task GetEntrepots(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Entrepot",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // Collecte et intégration des éléments supprimés depuis la date de synchronisation
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var data = await EntrepotApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (data?.Count > 0)
                    {
                        EntrepotBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), data);
                    }
                }

                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var result = await EntrepotApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    EntrepotBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                if (result?.Count > 0)
                {
                    var items = result.Select(item => new EntrepotEntity(item)).ToList();
                    // Enregistrement des éléments en base de donnée locale
                    EntrepotBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs discount exceptions under the name "ExceptionRemise". The steps are the same as
        /// for warehouses, and each DTO is mapped one-to-one to an ExceptionRemiseEntity.
        /// </summary>
        public async Task GetExceptionsRemises(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "ExceptionRemise",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // Collecte et intégration des éléments supprimés depuis la date de synchronisation
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var data = await ExceptionRemiseApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (data?.Count > 0)
                    {
                        ExceptionRemiseBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), data);
                    }
                }

                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var result = await ExceptionRemiseApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    ExceptionRemiseBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                if (result?.Count > 0)
                {
                    var items = result.Select(item => new ExceptionRemiseEntity(item)).ToList();
                    // Enregistrement des éléments en base de donnée locale
                    ExceptionRemiseBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs price exceptions under the name "ExceptionTarif". The steps are the same as for
        /// discount exceptions, and each DTO is mapped one-to-one to an ExceptionTarifEntity.
        /// </summary>
        public async Task GetExceptionsTarifs(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "ExceptionTarif",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // Collecte et intégration des éléments supprimés depuis la date de synchronisation
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var data = await ExceptionTarifApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (data?.Count > 0)
                    {
                        ExceptionTarifBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), data);
                    }
                }

                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var result = await ExceptionTarifApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    ExceptionTarifBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                if (result?.Count > 0)
                {
                    var items = result.Select(item => new ExceptionTarifEntity(item)).ToList();
                    // Enregistrement des éléments en base de donnée locale
                    ExceptionTarifBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs invoices under the name "Facture". It reformats each invoice's two date fields
        /// into the local timestamp format before saving them.
        /// </summary>
        public async Task GetFactures(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Facture",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // Définir le timestamp de mise à jour
            string tmsact = null;
            if (!complet)
            {
                // Partiel : rechercher le dernier transfert en statut terminé + déduire son horodatage de transfert
                var last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            // Enregistrer le statut EnCours dans le transfert
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            // This try block has no deleted-rows request. Local invoices are removed only by the
            // DeleteAll of a full sync, while a partial sync only adds or replaces rows.
            try
            {
                // Collecte et intégration des éléments ajoutés depuis la date de synchronisation
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // The first request of this method, so the SetDateTimeNow call just above is the
                // only stamp sent during an invoice sync.
                var result = await FactureApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // Suppression des éléments si synchronisation complète
                    FactureBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                if (result?.Count > 0)
                {
                    // Each FactureEntity is built first and then changed in place. The dates
                    // arrive in the web service format and are stored in the local format used by
                    // Started and Ended.
                    var items = result.Select(item => new FactureEntity(item)).ToList();
                    // Conversion des dates au bon format
                    items.ForEach(item =>
                    {
                        // Expects exactly the format "yyyy-MM-dd-HH.mm.ss.ffffff". A value in any
                        // other format, or a null value, fails TryParseExact and goes to the else
                        // branch. CultureInfo.DefaultThreadCurrentCulture is null unless it has
                        // been set somewhere, and a null provider makes parsing use the current
                        // culture.
                        if (DateTime.TryParseExact(item.DateFacturation, "yyyy-MM-dd-HH.mm.ss.ffffff", CultureInfo.DefaultThreadCurrentCulture, DateTimeStyles.None, out DateTime dtDateFacturation))
                        {
                            // The "fff" format cuts the fraction to three digits without rounding.
                            // A fraction of ".123456" is stored as ".123".
                            item.DateFacturation = dtDateFacturation.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        }
                        else
                        {
                            // An unparseable billing date is stored as null rather than kept in
                            // its raw form, so every non-null DateFacturation in the local table
                            // has the local format.
                            item.DateFacturation = null;
                        }
                        if (DateTime.TryParseExact(item.DateActualisation, "yyyy-MM-dd-HH.mm.ss.ffffff", CultureInfo.DefaultThreadCurrentCulture, DateTimeStyles.None, out DateTime dtDateActualisation))
                        {
                            item.DateActualisation = dtDateActualisation.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        }
                        else
                        {
                            item.DateActualisation = null;
                        }
                    });
                    // Enregistrement des éléments en base de donnée locale
                    FactureBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), items);

                    // Records how many invoices were received, including those whose dates were
                    // set to null during conversion.
                    transfertLigne.NombreElements = result.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }
            // As in the other methods, the reference is this run's start time. Because invoices
            // have no deletion pass, a partial run only brings invoices added or changed after the
            // previous finished run started.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }
    }
}
