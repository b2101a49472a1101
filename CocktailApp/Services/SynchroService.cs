/*
 * Synchronises local data with a remote web service for one user environment, driven by a set of
 * transfer-type flags. It first purges transfer records older than a retention period and moves
 * leftover in-progress records to Arrete. It then authenticates once and runs each selected block
 * in a fixed order: company data, articles, pricing, clients, then images and finally the upload
 * of validated orders. Each block inserts its own transfer row, reports progress per type through
 * SetProgression, and saves the row's outcome when it ends. Between the data blocks and the
 * images, clients may be filtered and the shared AppEnvironment and Chiffrage reloaded. Failures
 * usually just make the call return false, while cancellation is rethrown to the caller.
 */
using CocktailApp.Commons;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Models;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CocktailApp.Services
{
    /// <summary>
    /// This class provides a service to execute Sync. process from Webservice.
    /// </summary>
    public partial class SynchroService
    {
        /// <summary>
        /// Execute a Sync
        /// </summary>
        /// <param name="cancellationToken">cancellationToken</param>
        /// <param name="transfertType">transfertType</param>
        /// <param name="progress">Reporting progression ot the Sync within a ProgressionSynchro instance</param>
        /// <param name="complet">Indicate if it is a complet sync.</param>
        /// <returns>Indicates whether the method was run successfully (true) or not (false)</returns>
        public async Task<bool> StartSynchro(CancellationToken cancellationToken, TransfertTypeEnum transfertType, IProgress<ProgressionSynchro> progress, bool complet = false)
        {
            // Starts true and is only ever set to false afterwards. A failed block, a missing
            // parameter or client, or an error caught by the outer handlers makes the call return
            // false, even when other blocks finished.
            bool success = true;

            // Outer guard: anything not handled inside a block lands in the handlers at the end.
            // There, a web-service error with code 418 or 419 also changes local data before false
            // is returned.
            try
            {
                // Checks cancellation before any purge, so a token that is already cancelled
                // leaves both databases untouched and raises OperationCanceledException to the
                // caller.
                cancellationToken.ThrowIfCancellationRequested();

                // Delete old lines and mark non sent lines as prepared to be resend with new sync.
                DateTime dateDemaree = DateTime.Now;
                // Multiplying by -1 turns the retention constant into a negative offset. With a
                // value of 30, a run at noon on day 31 gives a cutoff of noon on day 1.
                dateDemaree = dateDemaree.AddDays(AppConstants.TransfertsEpurationJours * (-1));
                // This pattern is fixed-width with the largest unit first, so the text order of
                // such timestamps matches their time order. Started and Ended below use the same
                // pattern, so the cutoff string lines up with the stored values.
                string dateDemareeStr = dateDemaree.ToString("yyyy-MM-dd HH:mm:ss.fff");
                // Transfer headers and transfer lines are purged with the same cutoff string, and
                // every purge here targets the profile database.
                TransfertBusinessModel.DeleteAllBefore(_appEnvironment.GetProfileDatabaseFile(), dateDemareeStr);
                TransfertLigneBusinessModel.DeleteAllBefore(_appEnvironment.GetProfileDatabaseFile(), dateDemareeStr);
                // Runs after both date purges, so it works on tables already trimmed by this call.
                TransfertLigneBusinessModel.DeleteAllOrphans(_appEnvironment.GetProfileDatabaseFile());

                // No transfer has been inserted by this call yet, so any line or header still
                // Encours here comes from an earlier run. Moving them to Arrete means that, from
                // here on, Encours marks only what this call is running. Lines are switched before
                // headers.
                List<TransfertLigneEntity> transfertsLignes = TransfertLigneBusinessModel.GetAll(_appEnvironment.GetProfileDatabaseFile()).Where(item => item.Statut == TransfertStatutEnum.Encours).ToList();
                transfertsLignes.ForEach(item => item.Statut = TransfertStatutEnum.Arrete);
                TransfertLigneBusinessModel.UpdateAll(_appEnvironment.GetProfileDatabaseFile(), transfertsLignes);
                List<TransfertEntity> transferts = TransfertBusinessModel.GetAll(_appEnvironment.GetProfileDatabaseFile()).Where(item => item.Statut == TransfertStatutEnum.Encours).ToList();
                transferts.ForEach(item => item.Statut = TransfertStatutEnum.Arrete);
                TransfertBusinessModel.UpdateAll(_appEnvironment.GetProfileDatabaseFile(), transferts);

                //GET webservice
                CocktailWebservice cocktailWebservice = await Authentification(_appEnvironment.Utilisateur, cancellationToken, "", false);
                // The web-service client from the authentication call above is shared by every
                // stage below, so this timeout applies to all of their requests. An authentication
                // failure lands in the outer handlers before any stage runs.
                cocktailWebservice.SetTimeout(300);

                // The user record is written to the master database, not to the profile database
                // that holds the transfer rows and synced data.
                UtilisateurBusinessModel.Update(_appEnvironment.GetMasterDatabaseFile(), new UtilisateurEntity(_appEnvironment.Utilisateur));

                TransfertEntity transfert;

                #region " SYNC - PLATEFORMES "
                // transfertType is a flag set, and each block tests only its own bit. Blocks run
                // in this fixed order whatever flags are combined. For example, Societe | Tarif
                // runs this block and the pricing block, and skips articles and clients.
                if ((transfertType & TransfertTypeEnum.Societe) == TransfertTypeEnum.Societe)
                {
                    // Each block inserts its own row as Encours before any work and passes that
                    // same object to every step. This is what lets the finally clause update the
                    // row with the outcome.
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Societe,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        // Progress is reported per transfer type, starting at 0 before the
                        // cancellation check, so a listener sees the block start even if it is
                        // cancelled at once.
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        // Unlike the other steps, this one takes no complet flag. The four steps
                        // each add 25 points.
                        await GetParametres(cocktailWebservice, transfert);
                        SetProgression(ref progress, transfert.Type, 25.00M);
                        await GetSocietes(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 50.00M);
                        await GetEntrepots(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 75.00M);
                        await GetThemes(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 100.00M);

                        // Termine is set before posting the lines. If PostTransfertLignes throws,
                        // the catch below overwrites it with Erreur.
                        transfert.Statut = TransfertStatutEnum.Termine;
                        await PostTransfertLignes(cocktailWebservice, TransfertTypeEnum.Societe, TransfertStatutEnum.Termine);
                    }
                    catch (CocktailWebserviceException e)
                    {
                        // A web-service failure fails only this block. It is recorded on the row,
                        // and the next selected block still runs.
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        // Cancellation is recorded on the row and rethrown. The finally clause
                        // still saves the row before the exception reaches the outer handler,
                        // which rethrows it to the caller, so no later block runs.
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        // Any other error is handled like a web-service error: it is recorded and
                        // marked as a failure, and the following blocks continue.
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        // Runs on success, failure and cancellation alike, so every row inserted
                        // by this block gets an end time and its final status saved.
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion

                #region " SYNC - CHARGEMENT ARTICLES "
                // Same structure as the block above: ten steps, each adding 10 points. Each step
                // is awaited in turn, so a failure in one skips the rest of this block.
                if ((transfertType & TransfertTypeEnum.Article) == TransfertTypeEnum.Article)
                {
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Article,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        await GetRegroupementsFamilles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 10.00M);
                        await GetFamilles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 20.00M);
                        await GetRegroupementsArticles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 30.00M);
                        await GetListesArticles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 40.00M);
                        await GetListesArticlesLignes(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 50.00M);
                        await GetUnitesArticle(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 60.00M);
                        await GetArticles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 70.00M);
                        await GetArticlesZones(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 80.00M);
                        await GetArticlesSpecifications(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 90.00M);
                        await GetArticlesSuggeres(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 100.00M);

                        transfert.Statut = TransfertStatutEnum.Termine;
                        await PostTransfertLignes(cocktailWebservice, TransfertTypeEnum.Article, TransfertStatutEnum.Termine);
                    }
                    catch (CocktailWebserviceException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion

                #region " SYNC - TARIFICATIONS "
                // Fifteen steps. The first fourteen each add 6 points (14 × 6 = 84), and the last
                // step jumps from 84 to 100.
                if ((transfertType & TransfertTypeEnum.Tarif) == TransfertTypeEnum.Tarif)
                {
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Tarif,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        await GetJustificatifsPrixZero(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 6.00M);
                        await GetFraisPort(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 12.00M);
                        await GetFraisFacturation(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 18.00M);
                        await GetTarifs(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 24.00M);
                        await GetTarifsArticles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 30.00M);
                        await GetExceptionsTarifs(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 36.00M);
                        await GetPrixSpeciaux(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 42.00M);
                        await GetRemises(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 48.00M);
                        await GetExceptionsRemises(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 54.00M);
                        await GetMarches(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 60.00M);
                        await GetMarchesArticles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 66.00M);
                        await GetPromotions(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 72.00M);
                        await GetRemisesQuantitatives(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 78.00M);
                        await GetRemisesQuantitativesCumuls(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 84.00M);
                        await GetMisesEnAvant(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 100.00M);

                        transfert.Statut = TransfertStatutEnum.Termine;
                        await PostTransfertLignes(cocktailWebservice, TransfertTypeEnum.Tarif, TransfertStatutEnum.Termine);
                    }
                    catch (CocktailWebserviceException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion

                #region " SYNC - CHARGEMENT HISTORIQUES "
                // Five possible steps at 20 points each; the last one depends on the user's
                // invoice authorisation.
                if ((transfertType & TransfertTypeEnum.Client) == TransfertTypeEnum.Client)
                {
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Client,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        await GetCategoriesProfessionnelles(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 20.00M);
                        await GetClients(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 40.00M);
                        await GetArticlesFavoris(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 60.00M);
                        await GetArticlesClient(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 80.00M);

                        // A null authorisation counts as "N", and only the exact, case-sensitive
                        // "O" fetches invoices. Otherwise this type's progress stops at 80 and
                        // never reports 100, though the row is still marked Termine.
                        if ((_appEnvironment.Utilisateur.AutorisationFactures ?? "N").Equals("O"))
                        {
                            await GetFactures(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 100.00M);
                        }

                        transfert.Statut = TransfertStatutEnum.Termine;
                        await PostTransfertLignes(cocktailWebservice, TransfertTypeEnum.Client, TransfertStatutEnum.Termine);
                    }
                    catch (CocktailWebserviceException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion



                // True when any of the four data flags is set. A run with only Image and/or
                // Commande skips the client filtering and the environment reload.
                if ((transfertType & TransfertTypeEnum.Societe) == TransfertTypeEnum.Societe ||
                    (transfertType & TransfertTypeEnum.Article) == TransfertTypeEnum.Article ||
                    (transfertType & TransfertTypeEnum.Tarif) == TransfertTypeEnum.Tarif ||
                    (transfertType & TransfertTypeEnum.Client) == TransfertTypeEnum.Client)
                {
                    // Premier chargement d'un utilisateur, il faut supprimer les Clients inutiles !
                    if (!string.IsNullOrWhiteSpace(_appEnvironment.Utilisateur.CodesClientsAutorises))
                    {
                        try
                        {
                            // Example: "12,34" yields 12 and 34, and every other client is
                            // deleted. Select is deferred, so parsing happens when DeleteAllExcept
                            // enumerates the codes. int.Parse accepts surrounding spaces, but an
                            // empty piece (as in "12,") or a non-number throws. The empty catch
                            // then swallows it and the sync goes on.
                            IEnumerable<int> codesClients = _appEnvironment.Utilisateur.CodesClientsAutorises.Split(',').Select(item => int.Parse(item));
                            ClientBusinessModel.DeleteAllExcept(_appEnvironment.GetProfileDatabaseFile(), codesClients);
                        }
                        catch (Exception e)
                        { }
                    }

                    // _appEnvironment may describe a different user from the application-wide
                    // AppEnvironment.Instance. The shared instance and Chiffrage are reloaded only
                    // when both carry the same user code.
                    if (_appEnvironment.Utilisateur.Code == AppEnvironment.Instance.Utilisateur.Code)
                    {
                        AppEnvironment.Instance.LoadParametre();
                        // A missing parameter only fails the result. Execution continues, and the
                        // guard below skips loading it into Chiffrage.
                        if (AppEnvironment.Instance.Parametre == null)
                        {
                            success = false;
                        }

                        AppEnvironment.Instance.LoadClient();
                        // A missing client is handled more strictly. The exception is caught by
                        // the final generic handler, so the call returns false and the image and
                        // order blocks are skipped entirely.
                        if (AppEnvironment.Instance.Client == null)
                        {
                            success = false;
                            throw new Exception("Erreur : pas de client associé");
                        }

                        // By this point Client cannot be null, but Parametre can, which is why
                        // each load is guarded.
                        if (AppEnvironment.Instance.Parametre != null)
                        {
                            Chiffrage.Instance.LoadParametre(AppEnvironment.Instance.Parametre, true);
                        }
                        if (AppEnvironment.Instance.Client != null)
                        {
                            Chiffrage.Instance.LoadClient(AppEnvironment.Instance.Client, true);
                        }
                        if (AppEnvironment.Instance.Utilisateur != null)
                        {
                            Chiffrage.Instance.LoadUtilisateur(AppEnvironment.Instance.Utilisateur, true);
                        }
                    }
                }

                #region " SYNC - IMAGES "
                // The image steps form a chain: each runs only while imagesPresentes is still
                // false, and the first step that returns true stops the rest. Progress is reported
                // only for steps that ran, so if the first step returns true, progress stays at
                // 12.
                if ((transfertType & TransfertTypeEnum.Image) == TransfertTypeEnum.Image)
                {
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Image,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        bool imagesPresentes = false;

                        imagesPresentes = await GetImagesSociete(cocktailWebservice, transfert, complet);
                        SetProgression(ref progress, transfert.Type, 12.00M);

                        if (!imagesPresentes && _appEnvironment.Utilisateur.Code == AppEnvironment.Instance.Utilisateur.Code)
                        {
                            // Sent only for the active user, after the company-images step
                            // returned false.
                            MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "LOADLOGOCLIENT");
                        }

                        // The external-catalogue step needs a non-blank URL. When it is skipped,
                        // progress jumps from 12 straight to the next step's 36.
                        if (!string.IsNullOrWhiteSpace(_appEnvironment.Utilisateur.UrlCatalogueExterne) && !imagesPresentes)
                        {
                            imagesPresentes = await GetImagesCatalogueExterne(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 24.00M);
                        }

                        if (!imagesPresentes && _appEnvironment.Utilisateur.Code == AppEnvironment.Instance.Utilisateur.Code)
                        {
                            // Sent whenever the chain has still not returned true after the
                            // external-catalogue step, whether or not that step ran.
                            MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "LOADLOGOCATEXT");
                        }

                        if (!imagesPresentes)
                        {
                            // Each remaining step follows the same test and adds 12 points, so
                            // only reaching GetImagesArticle brings progress to 100.
                            imagesPresentes = await GetImagesRegroupementFamille(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 36.00M);
                        }
                        if (!imagesPresentes)
                        {
                            imagesPresentes = await GetImagesFamille(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 48.00M);
                        }
                        if (!imagesPresentes)
                        {
                            imagesPresentes = await GetImagesRegroupementArticle(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 60.00M);
                        }
                        if (!imagesPresentes)
                        {
                            imagesPresentes = await GetImagesMiseEnAvant(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 72.00M);
                        }
                        if (!imagesPresentes)
                        {
                            imagesPresentes = await GetImagesArticleSpecification(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 84.00M);
                        }
                        if (!imagesPresentes)
                        {
                            imagesPresentes = await GetImagesArticle(cocktailWebservice, transfert, complet);
                            SetProgression(ref progress, transfert.Type, 100.00M);
                        }




                        // A true result leaves the image row at Arrete and adds the Commande flag,
                        // so the order block below runs even if the caller did not request it.
                        // transfertType is a by-value parameter, so the caller's value is
                        // unchanged. A chain that returns false throughout marks the row Termine.
                        if (imagesPresentes)
                        {
                            transfert.Statut = TransfertStatutEnum.Arrete;
                            transfertType |= TransfertTypeEnum.Commande;
                        }
                        else
                        {
                            transfert.Statut = TransfertStatutEnum.Termine;
                        }
                    }
                    catch (CocktailWebserviceException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion

                #region " SYNC - COMMANDES VALIDEES "
                // Checked after the image block, so it also sees a Commande flag added there.
                if ((transfertType & TransfertTypeEnum.Commande) == TransfertTypeEnum.Commande)
                {
                    transfert = new TransfertEntity()
                    {
                        Type = TransfertTypeEnum.Commande,
                        Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                        Statut = TransfertStatutEnum.Encours
                    };
                    TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);

                    try
                    {
                        SetProgression(ref progress, transfert.Type, 0.00M);
                        cancellationToken.ThrowIfCancellationRequested();

                        // Unlike the other blocks, this one sends data, takes no complet flag, and
                        // reports only 0 and 100.
                        await PostCommandesValidees(cocktailWebservice, transfert);

                        SetProgression(ref progress, transfert.Type, 100.00M);

                        transfert.Statut = TransfertStatutEnum.Termine;
                    }
                    catch (CocktailWebserviceException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    catch (OperationCanceledException e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                        throw e;
                    }
                    catch (Exception e)
                    {
                        transfert.Statut = TransfertStatutEnum.Erreur;
                        transfert.MessageErreur = e.Message;
                        success = false;
                    }
                    finally
                    {
                        transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
                    }
                }
                #endregion
            }
            catch (CocktailWebserviceException e)
            {
                // Each block catches its own errors, so web-service errors land here when thrown
                // outside the blocks, for example during authentication. The error code selects a
                // local clean-up.
                success = false;
                switch (e.Code)
                {
                    case 418: //HttpStatusCode.ImAteapot
                        // Deletes every client from the profile database. The in-memory client is
                        // cleared only when the synced user is the active one.
                        ClientBusinessModel.DeleteAll(_appEnvironment.GetProfileDatabaseFile());
                        if (_appEnvironment.Utilisateur.Code == AppEnvironment.Instance.Utilisateur.Code)
                        {
                            AppEnvironment.Instance.Client = null;
                        }
                        break;
                    case 419:
                        // Turns off the price-display authorisation on the synced user and saves
                        // it to the master database. The change is mirrored on the
                        // application-wide user only when the codes match.
                        _appEnvironment.Utilisateur.AutorisationAffichageTarif = "N";
                        UtilisateurBusinessModel.Update(_appEnvironment.GetMasterDatabaseFile(), new UtilisateurEntity(_appEnvironment.Utilisateur));
                        if (_appEnvironment.Utilisateur.Code == AppEnvironment.Instance.Utilisateur.Code)
                        {
                            AppEnvironment.Instance.Utilisateur.AutorisationAffichageTarif = "N";
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is never turned into false. It is rethrown so the caller sees the
                // OperationCanceledException, including one already rethrown by a block.
                success = false;
                throw e;
            }
            catch (HttpRequestException)
            {
                // HTTP request failures raised outside the blocks, such as during authentication,
                // just return false without further local changes.
                success = false;
            }
            catch (Exception e)
            {
                // Also catches the "pas de client associé" exception thrown above, so that case
                // returns false rather than propagating.
                success = false;
            }

            // Reached after every selected block has run, or after an outer handler other than
            // cancellation.
            return success;
        }

        /// <summary>
        /// A null progress is allowed and simply skips reporting. Each call builds a new
        /// ProgressionSynchro, so a listener that handles reports later, as Progress&lt;T&gt; does
        /// through its captured context, receives each value unchanged.
        /// </summary>
        private void SetProgression(ref IProgress<ProgressionSynchro> progress, TransfertTypeEnum type, decimal pourcentage)
        {
            if (progress != null)
            {
                ProgressionSynchro progressionSynchro = new ProgressionSynchro()
                {
                    Type = type,
                    Pourcentage = pourcentage
                };

                progress.Report(progressionSynchro);
            }
        }
    }
}
