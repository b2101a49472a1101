/*
 * Keeps the local profile database in step with the web service. One method refreshes a single
 * stored image and writes its bytes to disk. Six other methods each synchronise one table by the
 * same steps. Each of these records a TransfertLigneEntity row named after its table, inserts it
 * as in progress before any remote call, and updates that same row at the end with status, count
 * and timestamps. When a prior completed run exists and a full reload isn't forced, that run's
 * reference time drives a deletion read and a filtered read; otherwise the local table is emptied
 * and reloaded.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.WebServiceAccess.APIManagers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WebService = CocktailApp.WebServiceAccess.WebService;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Refreshes the image with the given code only if a row for it already exists locally: it
        /// reads the image from the service, writes its bytes under a folder picked by type, then
        /// replaces the database row. Returns the refreshed entity, the stored one if the service
        /// returned null, or null if no local row exists. The type only chooses the folder and
        /// plays no part in the lookup.
        /// </summary>
        public async Task<Model.Interfaces.IImage> GetImage(WebService.CocktailWebservice cocktailWebservice, string type, int code)
        {
            // A type outside the listed cases leaves this empty, so the built path gets an empty
            // folder segment between two separators.
            string imageFolder = string.Empty;
            // Each accepted type maps to a folder of the same name.
            switch (type)
            {
                case "article":
                    imageFolder = "article";
                    break;
                case "artspec":
                    imageFolder = "artspec";
                    break;
                case "miseenavant":
                    imageFolder = "miseenavant";
                    break;
                case "rfamille":
                    imageFolder = "rfamille";
                    break;
                case "famille":
                    imageFolder = "famille";
                    break;
                case "societe":
                    imageFolder = "societe";
                    break;
                case "catext":
                    imageFolder = "catext";
                    break;
            }
            // The lookup uses only the code, in the current profile's database file.
            ImageEntity imageEntity = ImageBusinessModel.Get(_appEnvironment.GetProfileDatabaseFile(), code);

            if (imageEntity != null)
            {
                // One instant is used in two formats: the service format with six fractional
                // digits, and the stored format with three.
                DateTime tmsnow = DateTime.Now;
                cocktailWebservice.SetDateTimeNow(tmsnow.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                // The read uses the stored entity's code, so the result always refers to the same
                // image that was found locally.
                Model.DataTransferObjects.ImageDTO imageDTO = await ImageApiManager.ReadOne(cocktailWebservice, "all", imageEntity.Code);

                if (imageDTO != null)
                {
                    // The old entity is discarded and rebuilt wholly from the DTO, so local-only
                    // values are whatever the DTO constructor sets. TsReference records when this
                    // refresh began.
                    imageEntity = new ImageEntity(imageDTO);
                    imageEntity.TsReference = tmsnow.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    byte[] imageByte = imageDTO.Contenu;
                    // Path is picture folder, separator, type folder, separator, code, dot,
                    // extension; for example code 42, extension jpg and type "article" give
                    // <pictures>/article/42.jpg.
                    string curImageName = _appEnvironment.GetProfilePictureFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + imageFolder + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + imageEntity.Code.ToString() + "." + imageEntity.Extension;
                    DependencyEnvironment.Container.GetInstance<IFileUtility>().SaveFile(curImageName, imageByte, true);
                    // The row is updated only after the file write, so if SaveFile throws, the
                    // database keeps its previous values.
                    ImageBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), imageEntity);
                }
            }

            return imageEntity;
        }

        /// <summary>
        /// Synchronises the "JustificatifPrixZero" table. With complet false and a previous
        /// completed run, it applies remote deletions and upserts the records changed since that
        /// run. Otherwise it empties the local table and reloads everything. The outcome is logged
        /// in a TransfertLigneEntity row tied to the given transfert.
        /// </summary>
        public async Task GetJustificatifsPrixZero(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
        {
            // TableNom is the key GetLast uses later to find the previous completed run of this
            // table, so it must stay identical across runs.
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "JustificatifPrixZero",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            // Stays null, which means a full reload, when complet is true, when no completed run
            // exists, or when that run has no TsReference.
            String tmsact = null;
            if (!complet)
            {
                // Only rows with status Termine are considered, so runs that ended in Erreur never
                // advance the incremental window.
                TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                if (transfertLigneEntityLast?.TsReference != null)
                {
                    // Converts the stored format to the service format, for example a time of
                    // 14:05:09.123 becomes 14.05.09.123000 with a hyphen before the hour.
                    tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                }
            }
            if (tmsact != null)
            {
                // Partiel marks the row as an incremental run.
                transfertLigneEntity.Partiel = true;
            }
            // Inserted before the try, so an in-progress row exists even if the remote calls fail;
            // the final Update rewrites this same entity.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

            try
            {
                // Deletions are fetched only in incremental mode. A full reload clears the table
                // instead, so it has no need for them.
                if (tmsact != null)
                {
                    // A fresh timestamp is set on the shared webservice object before each remote
                    // call.
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<Object> lstobject = await JustificatifPrixZeroApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (lstobject?.Count > 0)
                    {
                        JustificatifPrixZeroBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                    }
                }
                cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                // In full mode null is passed in place of a since-value.
                List<JustificatifPrixZeroDTO> lstdto = await JustificatifPrixZeroApiManager.ReadAll(cocktailWebservice, tmsact);
                // The wipe comes after ReadAll has returned, so a service exception leaves the
                // existing local rows intact. A null or empty result in full mode still leaves the
                // table empty.
                if (tmsact == null)
                {
                    JustificatifPrixZeroBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                }
                // InsertOrReplaceAll lets changed records overwrite existing ones. NombreElements
                // counts received records only, not deletions.
                if (lstdto?.Count > 0)
                {
                    List<JustificatifPrixZeroEntity> lstentity = lstdto.Select(item => new JustificatifPrixZeroEntity(item)).ToList();
                    JustificatifPrixZeroBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                    transfertLigneEntity.NombreElements = lstdto.Count;
                }
                // Reached only if no remote call threw.
                transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
            }
            catch (WebService.CocktailWebserviceException cex)
            {
                // Only CocktailWebserviceException is caught. Any other exception escapes the
                // method, and the row stays Encours with no Ended or TsReference written.
                transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                transfertLigneEntity.MessageErreur = cex.Message;
            }
            // The reference is the start time, taken before any remote call, even on error. The
            // next incremental run therefore asks for changes since this run began, which includes
            // those made while it ran; error rows are skipped by GetLast.
            transfertLigneEntity.TsReference = transfertLigneEntity.Started;
            transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Persists status, count, error message and times onto the row inserted earlier.
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
        }

        /// <summary>
        /// Synchronises the "ListeArticle" table with the same incremental or full steps, and the
        /// same status logging, as the price-zero method.
        /// </summary>
        public async Task GetListesArticles(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
         {
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
             {
                CodeTransfert = transfert.Code,
                TableNom = "ListeArticle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            String tmsact = null;
            if (!complet)
            {
                 // Keyed by "ListeArticle", which is separate from "ListeArticleLigne", so lists
                 // and their lines keep independent sync windows.
                 TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                 if (transfertLigneEntityLast?.TsReference != null)
                 {
                     tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                 }
            }
            if (tmsact != null)
            {
                 transfertLigneEntity.Partiel = true;
            }
            // The in-progress row is written before any network access, so an unhandled failure
            // still leaves a trace of the attempt.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

            try
            {
                 if (tmsact != null)
                 {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<Object> lstobject = await ListeArticleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (lstobject?.Count > 0)
                    {
                        ListeArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                    }
                 }
                 cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                 List<ListeArticleDTO> lstdto = await ListeArticleApiManager.ReadAll(cocktailWebservice, tmsact);
                 // Emptying waits for a successful read, so a network error in full mode does not
                 // lose the existing lists.
                 if (tmsact == null)
                 {
                     ListeArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                 }
                 if (lstdto?.Count > 0)
                 {
                     List<ListeArticleEntity> lstentity = lstdto.Select(item => new ListeArticleEntity(item)).ToList();
                     ListeArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                     transfertLigneEntity.NombreElements = lstdto.Count;
                 }
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
             }
             catch (WebService.CocktailWebserviceException cex)
             {
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                 transfertLigneEntity.MessageErreur = cex.Message;
             }
             // Using Started rather than Ended as the reference avoids missing records changed
             // during this run.
             transfertLigneEntity.TsReference = transfertLigneEntity.Started;
             transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
             TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
         }

        /// <summary>
        /// Synchronises the "ListeArticleLigne" table in the same way; it does not call the list
        /// method or depend on its result.
        /// </summary>
        public async Task GetListesArticlesLignes(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
         {
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
             {
                CodeTransfert = transfert.Code,
                TableNom = "ListeArticleLigne",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            String tmsact = null;
            if (!complet)
            {
                 // Finds the last successful "ListeArticleLigne" run, whatever transfert it
                 // belonged to.
                 TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                 if (transfertLigneEntityLast?.TsReference != null)
                 {
                     tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                 }
            }
            if (tmsact != null)
            {
                 transfertLigneEntity.Partiel = true;
            }
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

            try
            {
                 if (tmsact != null)
                 {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // Removes locally any lines the service reports as deleted since the last
                    // successful run.
                    List<Object> lstobject = await ListeArticleLigneApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (lstobject?.Count > 0)
                    {
                        ListeArticleLigneBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                    }
                 }
                 cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                 List<ListeArticleLigneDTO> lstdto = await ListeArticleLigneApiManager.ReadAll(cocktailWebservice, tmsact);
                 if (tmsact == null)
                 {
                     ListeArticleLigneBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                 }
                 if (lstdto?.Count > 0)
                 {
                     List<ListeArticleLigneEntity> lstentity = lstdto.Select(item => new ListeArticleLigneEntity(item)).ToList();
                     ListeArticleLigneBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                     // The count is the number of lines received in this run, not the total held
                     // locally.
                     transfertLigneEntity.NombreElements = lstdto.Count;
                 }
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
             }
             catch (WebService.CocktailWebserviceException cex)
             {
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                 transfertLigneEntity.MessageErreur = cex.Message;
             }
             // Stamped even when the run failed, but only Termine rows are ever used as a starting
             // point.
             transfertLigneEntity.TsReference = transfertLigneEntity.Started;
             transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
             TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
         }        

        /// <summary>
        /// Synchronises the "Marche" table by the same deletion, read and upsert steps, logged
        /// under its own table name.
        /// </summary>
        public async Task GetMarches(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
         {
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
             {
                CodeTransfert = transfert.Code,
                TableNom = "Marche",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            String tmsact = null;
            if (!complet)
            {
                 // A forced full reload (complet true) skips this lookup, so tmsact stays null.
                 TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                 if (transfertLigneEntityLast?.TsReference != null)
                 {
                     tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                 }
            }
            if (tmsact != null)
            {
                 transfertLigneEntity.Partiel = true;
            }
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

            try
            {
                 if (tmsact != null)
                 {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    List<Object> lstobject = await MarcheApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (lstobject?.Count > 0)
                    {
                        MarcheBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                    }
                 }
                 cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                 List<MarcheDTO> lstdto = await MarcheApiManager.ReadAll(cocktailWebservice, tmsact);
                 // Emptying waits for a successful read, so an exception leaves the existing
                 // markets intact.
                 if (tmsact == null)
                 {
                     MarcheBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                 }
                 if (lstdto?.Count > 0)
                 {
                     List<MarcheEntity> lstentity = lstdto.Select(item => new MarcheEntity(item)).ToList();
                     MarcheBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                     transfertLigneEntity.NombreElements = lstdto.Count;
                 }
                 // The run is marked complete only after the local writes succeed.
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
             }
             catch (WebService.CocktailWebserviceException cex)
             {
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                 transfertLigneEntity.MessageErreur = cex.Message;
             }
             transfertLigneEntity.TsReference = transfertLigneEntity.Started;
             transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
             TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
         }

        /// <summary>
        /// Synchronises the "MarcheArticle" table with the same steps, keyed by its own table name.
        /// </summary>
        public async Task GetMarchesArticles(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
         {
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "MarcheArticle",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            String tmsact = null;
            if (!complet)
            {
                 TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                 if (transfertLigneEntityLast?.TsReference != null)
                 {
                     tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                 }
            }
            if (tmsact != null)
            {
                 transfertLigneEntity.Partiel = true;
            }
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

            try
            {
                 if (tmsact != null)
                 {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                    // The deletion list is passed to Delete exactly as the service returned it.
                    List<Object> lstobject = await MarcheArticleApiManager.ReadDeleted(cocktailWebservice, tmsact);
                    if (lstobject?.Count > 0)
                    {
                        MarcheArticleBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                    }
                 }
                 cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                 // In incremental mode the result holds only records changed since tmsact, which
                 // are upserted onto the rows already stored.
                 List<MarcheArticleDTO> lstdto = await MarcheArticleApiManager.ReadAll(cocktailWebservice, tmsact);
                 if (tmsact == null)
                 {
                     MarcheArticleBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                 }
                 if (lstdto?.Count > 0)
                 {
                     List<MarcheArticleEntity> lstentity = lstdto.Select(item => new MarcheArticleEntity(item)).ToList();
                     MarcheArticleBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                     transfertLigneEntity.NombreElements = lstdto.Count;
                 }
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
             }
             catch (WebService.CocktailWebserviceException cex)
             {
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                 transfertLigneEntity.MessageErreur = cex.Message;
             }
             // The next incremental run for this table will start from this run's start time.
             transfertLigneEntity.TsReference = transfertLigneEntity.Started;
             transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
             TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
         }

        /// <summary>
        /// Synchronises the "MiseEnAvant" table with the same incremental or full steps.
        /// </summary>
        public async Task GetMisesEnAvant(WebService.CocktailWebservice cocktailWebservice, TransfertEntity transfert, bool complet = false)
         {
            TransfertLigneEntity transfertLigneEntity = new TransfertLigneEntity
             {
                CodeTransfert = transfert.Code,
                TableNom = "MiseEnAvant",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = Model.Enums.TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false,
            };
            String tmsact = null;
            if (!complet)
             {
                 TransfertLigneEntity transfertLigneEntityLast = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity.TableNom, Model.Enums.TransfertStatutEnum.Termine);
                 if (transfertLigneEntityLast?.TsReference != null)
                 {
                     tmsact = DateTime.Parse(transfertLigneEntityLast.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff");
                 }
             }
             if (tmsact != null)
             {
                 transfertLigneEntity.Partiel = true;
             }
             // Row recorded as Encours, with Partiel set if a reference time was found.
             TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);

             try
             {
                 if (tmsact != null)
                 {
                     cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                     List<Object> lstobject = await MiseEnAvantApiManager.ReadDeleted(cocktailWebservice, tmsact);
                     if (lstobject?.Count > 0)
                     {
                         MiseEnAvantBusinessModel.Delete(_appEnvironment.GetProfileDatabaseFile(), lstobject);
                     }
                 }
                 cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                 // The items are stored in the database only; no image is fetched here.
                 List<MiseEnAvantDTO> lstdto = await MiseEnAvantApiManager.ReadAll(cocktailWebservice, tmsact);
                 if (tmsact == null)
                 {
                     MiseEnAvantBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                 }
                 if (lstdto?.Count > 0)
                 {
                     List<MiseEnAvantEntity> lstentity = lstdto.Select(item => new MiseEnAvantEntity(item)).ToList();
                     MiseEnAvantBusinessModel.InsertOrReplaceAll(_appEnvironment.GetProfileDatabaseFile(), lstentity);
                     transfertLigneEntity.NombreElements = lstdto.Count;
                 }
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Termine;
             }
             catch (WebService.CocktailWebserviceException cex)
             {
                 transfertLigneEntity.Statut = Model.Enums.TransfertStatutEnum.Erreur;
                 transfertLigneEntity.MessageErreur = cex.Message;
             }
             // The reference and end times are written for every outcome the catch handles, then
             // saved by the Update below.
             transfertLigneEntity.TsReference = transfertLigneEntity.Started;
             transfertLigneEntity.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
             TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigneEntity);
         }
    }
}
