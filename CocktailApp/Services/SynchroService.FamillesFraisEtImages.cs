/*
 * Brings locally stored invoice, family, fee and image tables up to date from a remote webservice
 * and writes files to the profile folders. Invoice methods work on one invoice that must already
 * exist locally; the other sync methods write a TransfertLigneEntity row when they start and
 * update it when they finish, so each table's sync leaves a record of status, row count and
 * reference time. A later run reads the last Termine row for the same table name and, if there is
 * one, asks only for rows changed or deleted since then; otherwise it replaces the table.
 * GetImages also stops early once a validated order exists, and returns true when it did.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Holds the profile paths; every method here derives the database file, invoice folder or
        /// picture folder from it, so it must be set before any of them runs.
        /// </summary>
        private AppEnvironment _appEnvironment;

        /// <summary>
        /// Returns false when the invoice code is not in the local database or the server returns
        /// null, and true otherwise, even when the server returns an empty line list.
        /// </summary>
        public async Task<bool> GetFactureLignes(CocktailWebservice cocktailWebservice, int code)
        {
            // The server is only asked for lines of an invoice already stored locally, using that
            // entity's code.
            FactureEntity factureEntity = FactureBusinessModel.Get(_appEnvironment.GetProfileDatabaseFile(), code);

            if (factureEntity != null)
            {
                // The webservice object is stamped with the current time in the six-digit-fraction
                // format before each remote call in this file.
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                var factureLignesDTO = await FactureApiManager.LignesReadAll(cocktailWebservice, factureEntity.Code);
                if (factureLignesDTO != null)
                {
                    // The projection is lazy; each DTO is turned into an entity only when
                    // InsertOrReplaceAll enumerates it.
                    var factureLignesEntity = factureLignesDTO.Select(item => new FactureLigneEntity(item));

                    // Lines are upserted, not cleared first, so local lines absent from the
                    // server's answer stay in the table.
                    FactureLigneBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), factureLignesEntity);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the local invoice entity, or null when the code is unknown; the entity comes
        /// back unchanged, with no file written, if the server returns no blob.
        /// </summary>
        public async Task<Model.Interfaces.IFacture> GetFacturePdf(CocktailWebservice cocktailWebservice, int code)
        {
            FactureEntity factureEntity = FactureBusinessModel.Get(_appEnvironment.GetProfileDatabaseFile(), code);
            
            if (factureEntity != null)
            {
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                // Name and extension from the server overwrite the stored ones before the path is
                // built, so the file extension follows the server's value.
                var factureDTO = await FactureApiManager.ReadBlob(cocktailWebservice, factureEntity.Code);
                if (factureDTO != null)
                {
                    factureEntity.NomFichier = factureDTO.NomFichier;
                    factureEntity.ExtensionFichier = factureDTO.ExtensionFichier;
                    var invoice = factureDTO.ContenuFichier;

                    // The file name is the invoice code plus the extension, for example code 42
                    // with extension pdf gives 42.pdf inside the profile invoice folder.
                    DependencyEnvironment.Container.GetInstance<IFileUtility>().SaveFile(_appEnvironment.GetProfileInvoiceFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + factureEntity.Code.ToString() + "." + factureEntity.ExtensionFichier, invoice, true);

                    // Saves the new name and extension only after the file has been written.
                    FactureBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), factureEntity);
                }
            }

            return factureEntity;
        }

        /// <summary>
        /// Syncs the Famille table. With complet set, or with no earlier Termine line for the
        /// table, it does a full reload; otherwise it applies server deletions and changes since
        /// the last successful run. Only CocktailWebserviceException is caught and recorded; any
        /// other exception leaves the inserted line in Encours status.
        /// </summary>
        public async Task GetFamilles(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            // Started uses the local storage format with three fractional digits, unlike the
            // six-digit format sent to the webservice.
            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Famille",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                // Only lines in Termine status count as a reference, so a failed or interrupted
                // run never narrows the next request.
                var tmsref = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (tmsref != null)
                {
                    // Converts the stored reference to the webservice format, for example a time
                    // of 14:05:09.123 becomes 14.05.09.123000.
                    tmsact = DateTime.Parse(tmsref).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                // Partiel records that this run fetched only changes, not the whole table.
                transfertLigne.Partiel = true;
            }

            // The line is inserted before any remote call so a run that fails still leaves an
            // Encours or Erreur row behind.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                if (tmsact != null)
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    // Deletions are only requested in incremental mode, since a full reload clears
                    // the table anyway.
                    var deleted = await FamilleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deleted?.Count > 0)
                    {
                        FamilleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deleted);
                    }
                }

                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    // With tmsact null this asks for every row; otherwise only rows changed since
                    // the reference.
                    var datasDTO = await FamilleApiManager.ReadAll(cocktailWebservice, tmsact);
                    // The table is cleared only after ReadAll has returned, so a webservice
                    // exception thrown by ReadAll leaves the existing rows in place.
                    if (tmsact == null)
                    {
                        FamilleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                    }
                    if (datasDTO?.Count > 0)
                    {
                        var datasEntity = datasDTO.Select(item => new FamilleEntity(item)).ToList();

                        FamilleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), datasEntity);
                        // Counts rows received, not rows actually changed locally; it stays 0 when
                        // nothing came back.
                        transfertLigne.NombreElements = datasDTO.Count;
                    }
                }
                
                // Reached only when both remote calls and local writes finish without a webservice
                // exception.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                // The error message is kept on the line so the failure can be shown later; the
                // exception is not rethrown.
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // The reference is the start time, not the end time, so server changes made while this
            // run was in progress are requested again on the next incremental run.
            transfertLigne.TsReference = transfertLigne.Started;
            // Ended and the final status are written in the same update, for success and error
            // alike.
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Same full-or-incremental pattern as GetFamilles, applied to the FraisFacturation table
        /// with its own transfer history, API manager and business model.
        /// </summary>
        public async Task GetFraisFacturation(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "FraisFacturation",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                // Looks up the last Termine line named FraisFacturation, so this table's reference
                // is independent of the other tables.
                var tmsref = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (tmsref != null)
                {
                    tmsact = DateTime.Parse(tmsref).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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

                    var deleted = await FraisFacturationApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deleted?.Count > 0)
                    {
                        FraisFacturationBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deleted);
                    }
                }

                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    var datasDTO = await FraisFacturationApiManager.ReadAll(cocktailWebservice, tmsact);
                    if (tmsact == null)
                    {
                        // As for families, a full reload clears local fees only after the server
                        // answered.
                        FraisFacturationBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                    }

                    if (datasDTO?.Count > 0)
                    {
                        var datasEntity = datasDTO.Select(item => new FraisFacturationEntity(item)).ToList();

                        FraisFacturationBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), datasEntity);
                        transfertLigne.NombreElements = datasDTO.Count;
                    }
                }

                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // Storing the start time as reference makes the next incremental run cover everything
            // changed since this one began.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Same full-or-incremental pattern as GetFamilles, applied to the FraisPort table with its
        /// own transfer history.
        /// </summary>
        public async Task GetFraisPort(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "FraisPort",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };
            
            string tmsact = null;
            if (!complet)
            {
                var tmsref = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (tmsref != null)
                {
                    tmsact = DateTime.Parse(tmsref).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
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

                    var deleted = await FraisPortApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (deleted?.Count > 0)
                    {
                        FraisPortBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deleted);
                    }
                }

                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    var datasDTO = await FraisPortApiManager.ReadAll(cocktailWebservice, tmsact);
                    if (tmsact == null)
                    {
                        // In full mode the table is emptied after ReadAll succeeds and then
                        // refilled from the response.
                        FraisPortBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                    }

                    if (datasDTO?.Count > 0)
                    {
                        var datasEntity = datasDTO.Select(item => new FraisPortEntity(item)).ToList();

                        FraisPortBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), datasEntity);
                        transfertLigne.NombreElements = datasDTO.Count;
                    }
                }
                
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // Error runs also get a reference, but GetLast filters on Termine so it is never used.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Syncs image metadata for one image kind and downloads missing image files in lots.
        /// Returns true when it stopped early because a validated order exists, and false on
        /// completion or on a webservice error.
        /// </summary>
        public async Task<bool> GetImages(CocktailWebservice cocktailWebservice, TransfertEntity transfert, string type, bool complet = false)
        {
            var stop = false;
            var tableNom = string.Empty;
            var apiType = string.Empty;
            var imageType = string.Empty;
            var imageFolder = string.Empty;
            // Maps the kind key to the transfer table name, the image type stored locally, and the
            // API and folder name, which here are the key itself.
            switch (type)
            {
                case "article":
                    tableNom = "ImageArticle";
                    apiType = type;
                    imageType = "ARTICLE";
                    imageFolder = type;
                    break;
                case "artspec":
                    tableNom = "ImageArticleSpecification";
                    apiType = type;
                    imageType = "ARTSPEC";
                    imageFolder = type;
                    break;
                case "miseenavant":
                    tableNom = "ImageMiseEnAvant";
                    apiType = type;
                    imageType = "WEBMEA";
                    imageFolder = type;
                    break;
                case "rarticle":
                    tableNom = "ImageRegroupementArticle";
                    apiType = type;
                    imageType = "RARTICLE";
                    imageFolder = type;
                    break;
                case "rfamille":
                    tableNom = "ImageRegroupementFamille";
                    apiType = type;
                    imageType = "RFAMILLE";
                    imageFolder = type;
                    break;
                case "famille":
                    tableNom = "ImageFamille";
                    apiType = type;
                    imageType = "FAMILLE";
                    imageFolder = type;
                    break;
                case "societe":
                    tableNom = "ImageSociete";
                    apiType = type;
                    imageType = "SOCIETE";
                    imageFolder = type;
                    break;
                case "catext":
                    tableNom = "ImageCatalogueExterne";
                    apiType = type;
                    imageType = "CATEXT";
                    imageFolder = type;
                    break;
                // An unrecognized key leaves all four names empty, so the transfer line is written
                // with an empty table name.
                default:
                    break;
            }

            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = tableNom,
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };

            string tmsact = null;
            if (!complet)
            {
                // The transfer history decides which deletions to request, but the metadata
                // request below uses a reference computed differently.
                var tmsref = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigne.TableNom, TransfertStatutEnum.Termine)?.TsReference;
                if (tmsref != null)
                {
                    tmsact = DateTime.Parse(tmsref).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }

            if (tmsact != null)
            {
                transfertLigne.Partiel = true;
            }
            
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                DateTime tmsnow = DateTime.Now;
                cocktailWebservice.SetDateTimeNow(tmsnow.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                // Deletions are requested even when tmsact is null, and the result is passed
                // straight to the local delete.
                var deleted = await ImageApiManager.ReadDeleted(cocktailWebservice, tmsact);
                ImageBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), deleted);

                // Resets the reference: metadata changes are requested since the newest
                // TsReference among stored images of this type, that is, the time of the most
                // recent file download.
                tmsact = null;
                tmsnow = DateTime.Now;
                var imagesEntity = ImageBusinessModel.GetAllByType(_appEnvironment.GetProfileDatabaseFile(), imageType);
                // TsReference strings in the stored format sort in time order, so the descending
                // first one is the latest.
                var imageEntity = imagesEntity.Where(item => !string.IsNullOrWhiteSpace(item.TsReference)).OrderByDescending(item => item.TsReference).FirstOrDefault();
                if (imageEntity != null && !string.IsNullOrWhiteSpace(imageEntity.TsReference))
                {
                    tmsact = DateTime.Parse(imageEntity.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }

                cocktailWebservice.SetDateTimeNow(tmsnow.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                // Fetches metadata only; file contents come from ReadListBlob further down.
                var imagesDTO = await ImageApiManager.ReadAllMetadata(cocktailWebservice, apiType, tmsact);
                if (imagesDTO?.Count > 0)
                {
                    var imagesEntityUpdate = imagesDTO.Select(item => new ImageEntity(item)).ToList();

                    ImageBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), imagesEntityUpdate);
                }

                imagesEntity = ImageBusinessModel.GetAllByType(_appEnvironment.GetProfileDatabaseFile(), imageType);
                // An image needs downloading when it has no TsReference and its lowercased
                // extension is a key of ImageMimeTypes; the list is cut into lots with the Split
                // extension and TransfertsNombreImages.
                var lotsImages = imagesEntity.Where(item => string.IsNullOrWhiteSpace(item.TsReference) && AppConstants.ImageMimeTypes.ContainsKey(item.Extension.ToLower())).ToList().Split(AppConstants.TransfertsNombreImages);
                foreach (var lotImages in lotsImages)
                {
                    var imagesCodes = lotImages.Select(item => item.Code).ToList();

                    // Each lot's codes are sent in one call, and the returned contents are matched
                    // back by code.
                    var contenusImages = await ImageApiManager.ReadListBlob(cocktailWebservice, "all", imagesCodes);
                    if (contenusImages?.Count > 0)
                    {
                        foreach (var dataDTO in contenusImages)
                        {
                            // Looks up the entity in the list read before the loop, so downloaded
                            // content for a code not in that list is ignored.
                            var dataEntity = imagesEntity.Where(item => item.Code == dataDTO.Code).FirstOrDefault();
                            if (dataEntity != null)
                            {
                                // Setting TsReference marks the image as downloaded, which removes
                                // it from later lots' selection and from the next run's pending
                                // list.
                                dataEntity.TsReference = tmsnow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                                var content = dataDTO.Contenu;
                                // Saves to picture folder, kind subfolder, then code and
                                // extension, for example code 7 with extension jpg under article
                                // gives article/7.jpg.
                                DependencyEnvironment.Container.GetInstance<IFileUtility>().SaveFile(_appEnvironment.GetProfilePictureFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + imageFolder + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + dataEntity.Code.ToString() + "." + dataEntity.Extension, content, true);

                                // The entity is updated only after its file is saved, so a failed
                                // save leaves it pending.
                                ImageBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), dataEntity);
                            }
                        }

                        // The count and the line are saved after each lot, so progress stays
                        // visible even if a later lot fails or the loop stops.
                        transfertLigne.NombreElements += contenusImages.Count;
                        TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
                    }

                    // Checked after every lot, including one that returned no content; any order
                    // in Validee status ends the download loop.
                    if (CommandeBusinessModel.GetAllByStatut(_appEnvironment.GetProfileDatabaseFile(), CommandeStatutEnum.Validee)?.Count > 0)
                    {
                        stop = true;
                        break;
                    }
                }

                // Arrete distinguishes a deliberate stop from completion, and both are written
                // with the same end time and reference.
                if (stop)
                {
                    transfertLigne.Statut = TransfertStatutEnum.Arrete;
                }
                else
                {
                    transfertLigne.Statut = TransfertStatutEnum.Termine;
                }
            }
            catch (CocktailWebserviceException cwe)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwe.Message;
            }

            // As in the table syncs, the start time becomes the reference for the next run's
            // deletion request.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            // A caller can use true to stop a run of image kinds when an order is waiting.
            return stop;
        }

        /// <summary>
        /// Each wrapper passes one key matching a case of the switch in GetImages and returns its
        /// stop flag unchanged.
        /// </summary>
        public async Task<bool> GetImagesArticle(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "article", complet);
        }
        public async Task<bool> GetImagesArticleSpecification(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "artspec", complet);
        }
        public async Task<bool> GetImagesCatalogueExterne(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "catext", complet);
        }
        public async Task<bool> GetImagesFamille(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "famille", complet);
        }
        public async Task<bool> GetImagesMiseEnAvant(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "miseenavant", complet);
        }
        public async Task<bool> GetImagesRegroupementArticle(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "rarticle", complet);
        }
        public async Task<bool> GetImagesRegroupementFamille(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "rfamille", complet);
        }
        /// <summary>
        /// The company-image wrapper stores files under the societe folder with the SOCIETE image
        /// type.
        /// </summary>
        public async Task<bool> GetImagesSociete(CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            return await GetImages(cocktailWebservice, transfert, "societe", complet);
        }
    }
}
