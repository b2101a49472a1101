/*
 * Pulls six article-related tables from the Cocktail web service into the local profile database,
 * one method per table, and every method follows the same sequence. Each run records a
 * TransfertLigneEntity row for its table under the given transfer: it is inserted as in progress,
 * then updated with status, element count, error message and end time. Unless complet is set, the
 * TsReference of the last finished row for that table becomes a since-timestamp. In that case the
 * method first applies server-side deletions and then upserts only changed records. Without such a
 * timestamp it fetches everything and clears the local table first. Web service failures are
 * recorded on the row rather than rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CocktailApp.Commons;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Entities;
using CocktailApp.WebServiceAccess.WebService;
using CocktailApp.WebServiceAccess.APIManagers;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Synchronizes the Article table: incremental when complet is false and a previous
        /// finished Article run exists, otherwise a full reload.
        /// </summary>
        public async Task GetArticles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            // The log row starts as Encours with zero elements and Partiel false. Started keeps
            // millisecond precision because it later becomes the reference timestamp for the next
            // incremental run.
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "Article",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // tmsact stays null for a full reload; a non-null value means only changes since that
            // moment are requested.
            string tmsact = null;
            if (!complet)
            {
                // Only rows with status Termine are looked up, so a run that ended in Erreur never
                // becomes the reference point. If GetLast returns null, the ?. yields null and the
                // run falls back to a full reload.
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    // Reformats the stored log timestamp into the web service format:
                    // "HH:mm:ss.fff" becomes "HH.mm.ss.ffffff", so a seconds part "05.123" becomes
                    // "05.123000". DateTime.Parse uses the current culture and throws on an
                    // unparsable value; this happens before the row is inserted, so such a failure
                    // leaves no log row.
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                // Partiel marks the log row as an incremental run.
                transfertLigne.Partiel = true;
            }

            // The row is inserted before any network call, and this same instance is updated at
            // the end with the final status.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // Deletions are fetched only in incremental mode; a full reload clears the table
                // with DeleteAll instead.
                if (tmsact != null)
                {
                    // Sets the current time on the web service object, in the same format as
                    // tmsact, right before each request.
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var deletedItems = await ArticleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Deletions are applied before the upsert below. The null-conditional Count
                    // skips both a null and an empty result.
                    if (deletedItems?.Count > 0)
                    {
                        ArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // With tmsact null, ReadAll receives no since-timestamp and is asked for the full
                // set.
                var listItems = await ArticleApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // The local table is wiped only after ReadAll has returned. A failing full
                    // fetch throws before this line, so the existing data stays untouched.
                    ArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    var entityItems = listItems.Select(item => new ArticleEntity(item)).ToList();
                    // InsertOrReplaceAll upserts: in incremental mode changed records overwrite
                    // their local copies and records not sent remain as they were.
                    ArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    // NombreElements counts fetched records only. Deletions applied above are not
                    // included, and it stays 0 when nothing was returned.
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                // Only CocktailWebserviceException is caught here, which marks the run Erreur with
                // its message. Any other exception leaves the method before the final Update, so
                // the row keeps its inserted Encours status.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // TsReference takes Started, not Ended, so the next incremental run asks again for
            // anything changed while this one was running. Errored rows get it too, but GetLast
            // reads only Termine rows.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }


        /// <summary>
        /// Same sequence as GetArticles for the ArticleClient table. Its reference timestamp is
        /// tracked separately through TableNom, so this table can be incremental while another is
        /// reloaded in full.
        /// </summary>
        public async Task GetArticlesClient(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "ArticleClient",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                // Looks up the last finished ArticleClient run only, independent of the other
                // tables' history.
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // In incremental mode, deleted ArticleClient records are removed before
                    // changed ones are upserted.
                    var deletedItems = await ArticleClientApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deletedItems?.Count > 0)
                    {
                        ArticleClientBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var listItems = await ArticleClientApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // A full reload clears ArticleClient only after the fetch has succeeded.
                    ArticleClientBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    var entityItems = listItems.Select(item => new ArticleClientEntity(item)).ToList();
                    ArticleClientBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // Reference for the next ArticleClient run, read back only if this run ended Termine.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }



        /// <summary>
        /// Same sequence for the ArticleFavori table, except that every received item is stamped
        /// with TypeFavori "C" before conversion.
        /// </summary>
        public async Task GetArticlesFavoris(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "ArticleFavori",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                // History is keyed by "ArticleFavori", so favorites keep their own incremental
                // reference.
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var deletedItems = await ArticleFavoriApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deletedItems?.Count > 0)
                    {
                        ArticleFavoriBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var listItems = await ArticleFavoriApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    ArticleFavoriBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    // The first Select mutates the received objects in place, so items in
                    // listItems also carry "C" afterwards; every favorite stored by this sync has
                    // that type. The projection runs lazily and is forced by ToList.
                    var entityItems = listItems
                        .Select(item =>
                        {
                            item.TypeFavori = "C";
                            return item;
                        })
                        .Select(item => new ArticleFavoriEntity(item))
                        .ToList();
                    ArticleFavoriBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    // The count is taken from listItems, which has the same length as entityItems
                    // because both Selects are one-to-one.
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // Same end-of-run bookkeeping as the other tables: Started becomes the reference, then
            // the row is updated.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }




        /// <summary>
        /// Same sequence for the ArticleSpecification table, with no transformation of the received
        /// items.
        /// </summary>
        public async Task GetArticlesSpecifications(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "ArticleSpecification",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    // Same reformatting as GetArticles; a value that cannot be parsed throws
                    // before the log row exists.
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var deletedItems = await ArticleSpecificationApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deletedItems?.Count > 0)
                    {
                        // In incremental mode, specifications deleted on the server are removed
                        // locally first.
                        ArticleSpecificationBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var listItems = await ArticleSpecificationApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    ArticleSpecificationBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    var entityItems = listItems.Select(item => new ArticleSpecificationEntity(item)).ToList();
                    // Full mode inserts into an emptied table; incremental mode replaces matching
                    // records.
                    ArticleSpecificationBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // Reference timestamp for the next ArticleSpecification run.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }



        /// <summary>
        /// Same sequence for the ArticleSuggere table, with no transformation of the received
        /// items.
        /// </summary>
        public async Task GetArticlesSuggeres(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "ArticleSuggere",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                // Incremental only when a finished ArticleSuggere run was found and complet is
                // false.
                transfertLigne.Partiel = true;
            }

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    var deletedItems = await ArticleSuggereApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deletedItems?.Count > 0)
                    {
                        // In incremental mode, deleted ArticleSuggere records are removed before
                        // the upsert.
                        ArticleSuggereBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var listItems = await ArticleSuggereApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    ArticleSuggereBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    var entityItems = listItems.Select(item => new ArticleSuggereEntity(item)).ToList();
                    ArticleSuggereBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    // Stays 0 when ReadAll returns null or an empty list; the run is still marked
                    // Termine.
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }



        /// <summary>
        /// Same sequence for the ArticleZone table, with no transformation of the received items.
        /// </summary>
        public async Task GetArticlesZones(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity()
            {
                CodeTransfert = transfert.Code,
                TableNom = "ArticleZone",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                string lastReference = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (lastReference != null)
                {
                    tmsact = DateTime.Parse(lastReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }

            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // Deletions are requested with the same since-timestamp as the following
                    // ReadAll.
                    var deletedItems = await ArticleZoneApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deletedItems?.Count > 0)
                    {
                        ArticleZoneBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deletedItems);
                    }
                }

                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                var listItems = await ArticleZoneApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // The wipe runs only in full mode and only after the fetch succeeded.
                    ArticleZoneBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }

                if (listItems?.Count > 0)
                {
                    var entityItems = listItems.Select(item => new ArticleZoneEntity(item)).ToList();
                    ArticleZoneBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), entityItems);
                    transfertLigne.NombreElements = listItems.Count;
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                // The error message is stored on the row, and the method still completes normally
                // so the caller can continue with other tables.
                transfertLigne.MessageErreur = cwe.Message;
            }

            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Persists the final status, count, reference and end time onto the row inserted at
            // the start.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }
    }
}
