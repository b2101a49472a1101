/*
 * Synchronises six local tables (RemiseQuantitativeCumul, Societe, Tarif, TarifArticle, Theme,
 * UniteArticle) from the web service into the profile database, with one async method per table,
 * each running the same sequence. Every method records its run as a transfer line tied to the
 * given transfer: it inserts the line before any web call, then updates it with status, element
 * count, reference timestamp and end time. Unless complet is true, the reference timestamp of the
 * last finished line for the same table name makes the run partial: deletions reported since then
 * are applied locally and only rows changed since then are read and upserted. With no such
 * reference, all rows are read, the local table is emptied and then refilled. The methods share
 * only the profile database file from _appEnvironment and the passed web service object, whose
 * current time is set before each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CocktailApp.Commons;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.WebServiceAccess.WebService;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.Business.Database.BusinessModels;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Syncs the RemiseQuantitativeCumul table and logs the run as a transfer line; the five
        /// methods below follow these exact steps for their own table, so the notes here apply to
        /// them too.
        /// </summary>
        public async Task GetRemisesQuantitativesCumuls(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            // Started is captured once, before any web call, and is reused as TsReference at the
            // end, so the next partial run asks for changes since the start of this one and does
            // not miss rows changed while it ran.
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "RemiseQuantitativeCumul",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            // Stays null for a full run: when complet is true, or when no finished line exists for
            // this table.
            string lastConsultation = null;
            if (!complet)
            {
                // GetLast is passed the table name and TransfertStatutEnum.Termine; the
                // null-conditional yields null when no line is found, which falls through to a
                // full run.
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    // Converts the stored "yyyy-MM-dd HH:mm:ss.fff" text into the web service's
                    // dashed and dotted form with six fractional digits, so a stored fraction of
                    // .123 is sent as .123000; DateTime.Parse throws if the stored text cannot be
                    // parsed.
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                // Partiel mirrors whether a reference timestamp was found, so a forced complete
                // run is logged with Partiel false.
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            // The line is inserted with status Encours before the try block; if any exception
            // other than CocktailWebserviceException escapes, the final Update is never reached
            // and the row keeps that status.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    // The web service's current time is set again right before each request rather
                    // than once per method.
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // Asks the server for rows deleted since lastConsultation; this step runs only
                    // in a partial run, since a full run rebuilds the whole table anyway.
                    List<object> objectsToDelete = await RemiseQuantitativeCumulApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    // A null list makes the null-conditional comparison false, so both null and
                    // empty results skip the local delete.
                    if (objectsToDelete?.Count > 0)
                    {
                        RemiseQuantitativeCumulBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // A null lastConsultation requests every row; otherwise only rows changed since
                // the reference timestamp.
                List<RemiseQuantitativeCumulDTO> remisesquantitativescumuls = await RemiseQuantitativeCumulApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    // The local table is cleared only after ReadAll has returned, so a web service
                    // failure leaves the existing rows intact; if the full read returns null or an
                    // empty list, the table is left empty.
                    RemiseQuantitativeCumulBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (remisesquantitativescumuls?.Count > 0)
                {
                    // Each DTO becomes an entity through the entity constructor taking that DTO.
                    List<RemiseQuantitativeCumulEntity> remisesquantitativescumulsEntities = remisesquantitativescumuls.Select(item => new RemiseQuantitativeCumulEntity(item)).ToList();
                    // Upsert by key: in a partial run changed rows overwrite their local copies
                    // and new rows are added, untouched rows stay.
                    RemiseQuantitativeCumulBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), remisesquantitativescumulsEntities);
                    // Counts rows received in this run, not the table size; it stays 0 when
                    // nothing came back.
                    transfertLigne.NombreElements = remisesquantitativescumuls.Count;
                }

                // Reached only when every awaited call and local write completed without throwing.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                // Only web service errors are caught; deletions already applied before the failure
                // are kept, and the message is stored on the line.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }

            // Set on success and on error alike; the lookup at the start of the next run passes
            // TransfertStatutEnum.Termine to GetLast.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Writes the final state over the row inserted at the start, including Ended, status,
            // count and any error message.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the Societe table with the same partial or full logic as
        /// GetRemisesQuantitativesCumuls; its transfer lines are found under the table name
        /// "Societe".
        /// </summary>
        public async Task GetSocietes(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Societe",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            string lastConsultation = null;
            if (!complet)
            {
                // The history lookup is keyed on TableNom, so Societe runs never take their
                // reference from another table's transfer lines.
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // Deleted Societe entries since the reference are fetched first so removals
                    // are applied before the changed rows are upserted.
                    List<object> objectsToDelete = await SocieteApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    if (objectsToDelete?.Count > 0)
                    {
                        SocieteBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<SocieteDTO> societes = await SocieteApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    // Full run only: runs after the complete Societe list arrived, so a failed
                    // read keeps the previous companies.
                    SocieteBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (societes?.Count > 0)
                {
                    List<SocieteEntity> societesEntities = societes.Select(item => new SocieteEntity(item)).ToList();
                    // Replaces existing Societe rows by key and adds new ones; NombreElements then
                    // records how many were received.
                    SocieteBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), societesEntities);
                    transfertLigne.NombreElements = societes.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                // A failed call is logged as Erreur; the reference timestamp below is still
                // written to the row.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }

            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the Tarif table; identical flow, logged under table name "Tarif", with complet
        /// forcing a full reload.
        /// </summary>
        public async Task GetTarifs(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Tarif",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            string lastConsultation = null;
            if (!complet)
            {
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    // Same reformatting as above: the stored millisecond timestamp is widened to
                    // the web service format with six fractional digits.
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<object> objectsToDelete = await TarifApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    if (objectsToDelete?.Count > 0)
                    {
                        // Removes locally the Tarif rows the server reported as deleted, using the
                        // objects it returned as they are.
                        TarifBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // Tarif rows changed since lastConsultation, or all of them when it is null.
                List<TarifDTO> tarifs = await TarifApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    TarifBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (tarifs?.Count > 0)
                {
                    List<TarifEntity> tarifsEntities = tarifs.Select(item => new TarifEntity(item)).ToList();
                    // Bulk upsert of the converted Tarif entities into the profile database.
                    TarifBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), tarifsEntities);
                    transfertLigne.NombreElements = tarifs.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }

            // Started, not Ended, becomes the reference for the next partial Tarif sync.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the TarifArticle table with the same steps, logged under table name
        /// "TarifArticle".
        /// </summary>
        public async Task GetTarifsArticles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "TarifArticle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            string lastConsultation = null;
            if (!complet)
            {
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                // Marks the line as partial so the history shows this run applied only changes
                // since the last finished TarifArticle sync.
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // ReadDeleted and ReadAll both take the same lastConsultation value, so
                    // deletions and changes cover the same period.
                    List<object> objectsToDelete = await TarifArticleApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    if (objectsToDelete?.Count > 0)
                    {
                        TarifArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<TarifArticleDTO> tarifsarticles = await TarifArticleApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    // Empties TarifArticle locally only in a full run, after the full list was
                    // received.
                    TarifArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (tarifsarticles?.Count > 0)
                {
                    List<TarifArticleEntity> tarifsarticlesEntities = tarifsarticles.Select(item => new TarifArticleEntity(item)).ToList();
                    TarifArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), tarifsarticlesEntities);
                    // The count is left at 0 when the server returns no TarifArticle rows.
                    transfertLigne.NombreElements = tarifsarticles.Count;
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
        /// Syncs the Theme table with the same flow, logged under table name "Theme".
        /// </summary>
        public async Task GetThemes(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Theme",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            string lastConsultation = null;
            if (!complet)
            {
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                // Partial Theme run: only changes and deletions since the last finished Theme line
                // will be applied.
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<object> objectsToDelete = await ThemeApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    if (objectsToDelete?.Count > 0)
                    {
                        ThemeBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // Fetches Theme DTOs; an exception here skips both the local clear and the upsert.
                List<ThemeDTO> themes = await ThemeApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    ThemeBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (themes?.Count > 0)
                {
                    List<ThemeEntity> themesEntities = themes.Select(item => new ThemeEntity(item)).ToList();
                    // Upserts Theme entities converted from the received DTOs.
                    ThemeBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), themesEntities);
                    transfertLigne.NombreElements = themes.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }

            // Records this run's start as the Theme reference timestamp before the final update.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs the UniteArticle table with the same flow, logged under table name "UniteArticle".
        /// </summary>
        public async Task GetUnitesArticle(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "UniteArticle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            #region Check si transfert partiel
            string lastConsultation = null;
            if (!complet)
            {
                string tsReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;

                if (tsReference != null)
                {
                    lastConsultation = DateTime.Parse(tsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (lastConsultation != null)
            {
                // Partial flag for UniteArticle follows whether a reference timestamp was found.
                transfertLigne.Partiel = true;
            }

            #endregion Check si transfert partiel

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                #region Appel WS pour supprimer en local les elements obsolètes
                if (lastConsultation != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<object> objectsToDelete = await UniteArticleApiManager.ReadDeleted(cocktailWebservice, lastConsultation);

                    if (objectsToDelete?.Count > 0)
                    {
                        UniteArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), objectsToDelete);
                    }
                }
                #endregion Appel WS supprimer en local les elements obsolètes

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // UniteArticle rows changed since the reference, or the full list in a full run.
                List<UniteArticleDTO> unitesarticle = await UniteArticleApiManager.ReadAll(cocktailWebservice, lastConsultation);

                if (lastConsultation == null)
                {
                    // Clears UniteArticle locally before reinserting the complete list received.
                    UniteArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (unitesarticle?.Count > 0)
                {
                    List<UniteArticleEntity> unitesarticleEntities = unitesarticle.Select(item => new UniteArticleEntity(item)).ToList();
                    UniteArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), unitesarticleEntities);
                    transfertLigne.NombreElements = unitesarticle.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException e)
            {
                // Web service failure recorded on the UniteArticle line; other exception types
                // leave the line in its inserted state.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = e.Message;
            }

            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Final update of the UniteArticle transfer line with end time and outcome.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }
   }
}
