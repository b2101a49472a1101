/*
 * Copies seven tables from the webservice into the profile's local database: Parametre,
 * PrixSpecial, Promotion, RegroupementArticle, RegroupementFamille, Remise and RemiseQuantitative.
 * Each run of a table is logged as a TransfertLigneEntity tied to the caller's transfer code. The
 * line is inserted as Encours, the matching API manager is called, local rows are replaced or
 * merged, and the same entity is then updated with its final status, element count and end time.
 * Every method except GetParametres can run incrementally, using the TsReference of the last
 * finished line for its own table as the cutoff. Only CocktailWebserviceException becomes an
 * Erreur status; any other exception leaves the line at Encours and reaches the caller.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Always reloads the whole Parametre table. There is no cutoff lookup, so Partiel stays
        /// false and ReadAll is called without a timestamp.
        /// </summary>
        public async Task GetParametres(CocktailWebservice cocktailWebservice, TransfertEntity transfert)
        {
            // Started uses a local-time format with milliseconds. It is later copied into
            // TsReference, which the incremental methods parse back with DateTime.Parse.
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Parametre",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };
            // The line is written before any request, so a run in progress is visible with status
            // Encours and zero elements. The Update at the end rewrites this same entity.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                // The webservice object is given the current time, in the six-digit fractional
                // format, before every request made in this class.
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // ReadAll is awaited before anything is deleted, so if it throws
                // CocktailWebserviceException the catch skips DeleteAll and the previous
                // parameters stay. Once it has returned, the table is cleared whatever the count,
                // so a null or empty answer leaves no parameters locally.
                List<ParametreDTO> parametreDTOs = await ParametreApiManager.ReadAll(cocktailWebservice);

                // Save informations into local database
                 ParametreBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                if (parametreDTOs?.Count > 0)
                {
                    // Each DTO becomes one entity. The count stored below is the number of DTOs
                    // handed to InsertOrReplaceAll.
                    List<ParametreEntity> parametreEntities = parametreDTOs
                                                    .Select(item => { return new ParametreEntity(item); })
                                                    .ToList();

                    ParametreBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), parametreEntities);
                    transfertLigne.NombreElements = parametreDTOs.Count;
                }

                // This is reached only when the request and both local writes returned without
                // throwing.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                // Only webservice failures are caught. An exception from DeleteAll or
                // InsertOrReplaceAll skips the Update below, so the line remains Encours.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // TsReference is set from Started on both the success and the error path, so it marks
            // when the run began, not when it ended.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Persists the status, count, error message and both timestamps onto the line inserted
            // at the start.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// With complet false and an earlier finished PrixSpecial line, it fetches only deletions
        /// and changes since that run's start. With complet true, or when no such line with a
        /// TsReference exists, it reloads the whole table.
        /// </summary>
        public async Task GetPrixSpeciaux(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "PrixSpecial",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            // tmsact stays null for a full reload. A non-null value is the cutoff passed to both
            // ReadDeleted and ReadAll.
            String tmsact = null;
            if (!complet)
            {
                // GetLast is asked for the latest line of this table with status Termine, so runs
                // that ended in Erreur or stayed Encours are not asked for as a cutoff.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    // The stored text is parsed and rewritten in the webservice format: the space
                    // becomes a dash, the colons become dots, and a fraction of .123 seconds
                    // becomes .123000. Parsing uses the current culture and runs before the try,
                    // so a FormatException escapes before any line is inserted.
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                // Partiel is set before Insert, so the first stored version of the line already
                // shows an incremental run.
                transfertLigne.Partiel = true;
            }
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
            try
            {
                // Deletions are fetched and applied only in an incremental run. A full reload
                // clears the table further down instead.
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // ReadDeleted returns untyped objects, which are passed unchanged to
                    // PrixSpecialBusinessModel.Delete.
                    List<object> prixSpecialDeleteds = await PrixSpecialApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (prixSpecialDeleteds?.Count > 0)
                    {
                        // Deletes run before the upsert below, so a row that is both in the
                        // deleted list and in ReadAll's answer is removed and then written back.
                        PrixSpecialBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), prixSpecialDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // The same cutoff goes to ReadAll. When it is null, the code treats the answer as
                // the complete table, and that is why DeleteAll follows.
                List<PrixSpecialDTO> prixSpecialDTOs = await PrixSpecialApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // The table is cleared only after ReadAll has returned, so a failed full
                    // reload keeps the previous rows. A successful one with a null or empty answer
                    // leaves the table empty.
                    PrixSpecialBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (prixSpecialDTOs?.Count > 0)
                {
                    List<PrixSpecialEntity> prixSpecialEntities = prixSpecialDTOs
                                                    .Select(item => { return new PrixSpecialEntity(item); })
                                                    .ToList();

                    PrixSpecialBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), prixSpecialEntities);
                    // NombreElements counts only the rows given to InsertOrReplaceAll; the
                    // deletions above are not counted. An incremental run with no changes ends
                    // Termine with 0.
                    transfertLigne.NombreElements = prixSpecialDTOs.Count;
                }
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                // An Erreur line still gets a TsReference, but the lookup above asks only for
                // Termine lines. The next incremental run therefore starts again from the last
                // successful run's start.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // Storing the start rather than the end time makes the next cutoff overlap this run.
            // Changes stamped after Started are requested again, and InsertOrReplaceAll absorbs
            // the repeats.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Promotion goes through the same steps as GetPrixSpeciaux, using PromotionApiManager and
        /// PromotionBusinessModel.
        /// </summary>
        public async Task GetPromotions(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Promotion",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            String tmsact = null;
            if (!complet)
            {
                // Filtering on TableNom gives each table its own cutoff, so a reload of another
                // table does not move the Promotion cutoff.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }
            // The line is inserted after Partiel is decided and before any request, so a
            // webservice exception from either call still has a line to mark as Erreur.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<object> promotionDeleteds = await PromotionApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (promotionDeleteds?.Count > 0)
                    {
                        // If these deletions succeed and ReadAll then fails, the deletions stay
                        // applied and the line ends in Erreur. The next incremental run reuses the
                        // older cutoff and receives them again.
                        PromotionBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), promotionDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<PromotionDTO> promotionDTOs = await PromotionApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // In a full reload, the rows removed here are exactly those absent from
                    // promotionDTOs once the upsert below has run.
                    PromotionBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (promotionDTOs?.Count > 0)
                {
                    List<PromotionEntity> promotionEntities = promotionDTOs
                                                    .Select(item => { return new PromotionEntity(item); })
                                                    .ToList();

                    PromotionBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), promotionEntities);
                    transfertLigne.NombreElements = promotionDTOs.Count;
                }
                // Termine is what makes this line eligible as the next cutoff, together with the
                // TsReference set after the catch.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // Both paths fall through to these three statements, so every inserted line that is
            // not left Encours by an uncaught exception gets an end time.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// RegroupementArticle follows the same full-or-incremental flow, with its own API manager,
        /// business model and TableNom.
        /// </summary>
        public async Task GetRegroupementsArticles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "RegroupementArticle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            String tmsact = null;
            if (!complet)
            {
                // If the last Termine line has a null TsReference, the method falls back to a full
                // reload, as if no earlier run existed.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    // For example, a TsReference of 10:15:30.250 becomes 10.15.30.250000 in the
                    // time part sent to the webservice.
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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
                    // Deletions and changes are fetched in two separate requests, each preceded by
                    // a fresh SetDateTimeNow.
                    List<object> regroupementArticleDeleteds = await RegroupementArticleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (regroupementArticleDeleteds?.Count > 0)
                    {
                        RegroupementArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), regroupementArticleDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<RegroupementArticleDTO> regroupementArticleDTOs = await RegroupementArticleApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // This clears the table only when no cutoff was found or complet was true.
                    RegroupementArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (regroupementArticleDTOs?.Count > 0)
                {
                    List<RegroupementArticleEntity> regroupementArticleEntities = regroupementArticleDTOs
                                                    .Select(item => { return new RegroupementArticleEntity(item); })
                                                    .ToList();

                    RegroupementArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), regroupementArticleEntities);
                    // The count reflects this run only; it is not a total of the rows now held
                    // locally.
                    transfertLigne.NombreElements = regroupementArticleDTOs.Count;
                }
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // The TsReference written here becomes the cutoff for the next RegroupementArticle run
            // only if the status above is Termine.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// RegroupementFamille follows the same full-or-incremental flow, with
        /// RegroupementFamilleApiManager and RegroupementFamilleBusinessModel.
        /// </summary>
        public async Task GetRegroupementsFamilles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "RegroupementFamille",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            String tmsact = null;
            if (!complet)
            {
                // The cutoff comes from the latest finished RegroupementFamille line, whatever
                // transfer code it belongs to.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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
                    List<object> regroupementFamilleDeleteds = await RegroupementFamilleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (regroupementFamilleDeleteds?.Count > 0)
                    {
                        // A null or empty deleted list skips the local Delete call.
                        RegroupementFamilleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), regroupementFamilleDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<RegroupementFamilleDTO> regroupementFamilleDTOs = await RegroupementFamilleApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // A full reload removes every local row before inserting the answer, so
                    // nothing from an earlier partial run survives.
                    RegroupementFamilleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (regroupementFamilleDTOs?.Count > 0)
                {
                    List<RegroupementFamilleEntity> regroupementFamilleEntities = regroupementFamilleDTOs
                                                    .Select(item => { return new RegroupementFamilleEntity(item); })
                                                    .ToList();

                    RegroupementFamilleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), regroupementFamilleEntities);
                    transfertLigne.NombreElements = regroupementFamilleDTOs.Count;
                }
                // Termine is also set when both lists came back empty.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // TsReference mirrors Started, so it keeps the millisecond text format that
            // DateTime.Parse reads back on the next run.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }
        /// <summary>
        /// Remise follows the same full-or-incremental flow, with RemiseApiManager and
        /// RemiseBusinessModel.
        /// </summary>
        public async Task GetRemises(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Remise",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            String tmsact = null;
            if (!complet)
            {
                // Lines written by GetRemisesQuantitatives use a different TableNom, so they do
                // not affect this table's cutoff.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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
                    List<object> remiseDeleteds = await RemiseApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (remiseDeleteds?.Count > 0)
                    {
                        // Removing rows by the objects from ReadDeleted precedes the upsert of
                        // changed rows below.
                        RemiseBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), remiseDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<RemiseDTO> remiseDTOs = await RemiseApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // This runs after ReadAll, so a CocktailWebserviceException from ReadAll
                    // leaves the current discounts untouched.
                    RemiseBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (remiseDTOs?.Count > 0)
                {
                    List<RemiseEntity> remiseEntities = remiseDTOs
                                                    .Select(item => { return new RemiseEntity(item); })
                                                    .ToList();

                    RemiseBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), remiseEntities);
                    // With 3 DTOs returned, 3 entities are written and NombreElements is 3,
                    // whatever the number of deletions applied.
                    transfertLigne.NombreElements = remiseDTOs.Count;
                }
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // The final Update runs on the success path and after a caught webservice exception
            // alike.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// RemiseQuantitative follows the same full-or-incremental flow, with
        /// RemiseQuantitativeApiManager and RemiseQuantitativeBusinessModel.
        /// </summary>
        public async Task GetRemisesQuantitatives(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            TransfertLigneEntity transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "RemiseQuantitative",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            String tmsact = null;
            if (!complet)
            {
                // With complet true this lookup is skipped entirely, so Partiel stays false and
                // the table is rebuilt.
                TransfertLigneEntity last = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine);
                if (last?.TsReference != null)
                {
                    tmsact = DateTime.Parse(last.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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
                    List<object> remiseQuantitativeDeleteds = await RemiseQuantitativeApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    // Save informations into local database
                    if (remiseQuantitativeDeleteds?.Count > 0)
                    {
                        // Only an incremental run reaches this Delete; a full run relies on
                        // DeleteAll below.
                        RemiseQuantitativeBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), remiseQuantitativeDeleteds);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                List<RemiseQuantitativeDTO> remiseQuantitativeDTOs = await RemiseQuantitativeApiManager.ReadAll(cocktailWebservice, tmsact);
                if (tmsact == null)
                {
                    // DeleteAll comes after both requests, so a webservice failure during a full
                    // reload keeps the existing rows.
                    RemiseQuantitativeBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // Save informations into local database
                if (remiseQuantitativeDTOs?.Count > 0)
                {
                    List<RemiseQuantitativeEntity> remiseQuantitativeEntities = remiseQuantitativeDTOs
                                                    .Select(item => { return new RemiseQuantitativeEntity(item); })
                                                    .ToList();

                    RemiseQuantitativeBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), remiseQuantitativeEntities);
                    // The count stays 0 when the answer is null or empty.
                    transfertLigne.NombreElements = remiseQuantitativeDTOs.Count;
                }
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException ex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = ex.Message;
            }
            // As in the other methods, the next incremental cutoff is this run's start time.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }
    }
}
