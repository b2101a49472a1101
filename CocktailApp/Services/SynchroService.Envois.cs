/*
 * Sends orders that are validated on the device to the web service, logs each attempt as a
 * transfer line in the profile database, and reports transfer line history back to the server.
 * PostCommandesValidees loads every order with status Validee and hands each one to PostCommande.
 * PostCommande builds the order's DTO, sends it, and writes the outcome onto the same order
 * object: Transferee, EnErreur or NonIntegree. PostCommandeDirect wraps a single PostCommande call
 * in its own Commande transfer header, and the sending methods turn their counts into a French
 * summary posted on MessagingCenter as "ALERT". Local timestamps are written as "yyyy-MM-dd
 * HH:mm:ss.fff" and reformatted to "yyyy-MM-dd-HH.mm.ss.ffffff" before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Exceptions;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using Xamarin.Forms;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        /// <summary>
        /// Sends every validated order in one batch and tracks the whole batch with a single
        /// "Commande" transfer line, then posts the same kind of summary alert as the per-order
        /// path.
        /// </summary>
        public async Task PostCommandesValideesOLD(CocktailWebservice cocktailWebservice, TransfertEntity transfert)
        {
            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Commande",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };
            // The line is inserted with status Encours before any work starts, because the same
            // object is updated at the end of the method; an interrupted run therefore still
            // leaves a row behind.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                var commandeDTOList = new List<CommandeDTO>();
                // Only orders with status Validee are picked up. Orders that already have any
                // other status are not touched here.
                var commandes = CommandeBusinessModel.GetAllByStatut(_appEnvironment.GetProfileDatabaseFile(), CommandeStatutEnum.Validee);
                foreach (var commande in commandes)
                {
                    // Order lines flagged IsLigneDonnee are left out of Lignes, and donations come
                    // separately from CommandeDonneBusinessModel into Dons. DateValidation is
                    // parsed and rewritten in the web service format, with fractional seconds
                    // padded to six digits. A date that cannot be parsed throws FormatException,
                    // which the CocktailWebserviceException handler does not catch.
                    var commandeDTO = new CommandeDTO(commande)
                    {
                        Lignes = CommandeLigneBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Where(item => !item.IsLigneDonnee).Select(item => new CommandeLigneDTO(item)).ToList(),
                        Commentaires = CommandeCommentaireBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Select(item => new CommandeCommentaireDTO(item)).ToList(),
                        Dons = CommandeDonneBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Select(item => new CommandeDonneDTO(item)).ToList(),
                        DateValidation = DateTime.Parse(commande.DateValidation).ToString("yyyy-MM-dd-HH.mm.ss.ffffff")
                    };

                    commandeDTOList.Add(commandeDTO);
                }

                // With no validated orders, no web call is made and no alert is sent, but the
                // transfer line is still closed as Termine with NombreElements 0.
                if (commandeDTOList.Count > 0)
                {
                    var nbCommandesIntegrees = 0;
                    var nbCommandesNonIntegrees = 0;

                    try
                    {
                        // The web service object is stamped with the current time in the service's
                        // format just before the call.
                        cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));
                        var commandesIntegration = await CommandeApiManager.SendAll(cocktailWebservice, commandeDTOList);
                        foreach (var commandeIntegration in commandesIntegration)
                        {
                            // Each returned result is matched back to a local order by Code.
                            // Results whose code matches no local order are ignored, and
                            // SingleOrDefault throws if two local orders share a code.
                            var commandeEntity = commandes.Where(item => item.Code == commandeIntegration.Code).SingleOrDefault();
                            if (commandeEntity != null)
                            {
                                commandeEntity.CodeIntegration = commandeIntegration.CodeIntegration;
                                commandeEntity.DateTransfert = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                                commandeEntity.Statut = CommandeStatutEnum.Transferee;
                                CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), commandeEntity);
                                nbCommandesIntegrees++;
                            }
                        }

                        // Any order whose CodeIntegration is still 0 after matching is marked
                        // EnErreur. For example, if 3 orders are sent and the server returns codes
                        // for 2, then 2 become Transferee and 1 becomes EnErreur, giving counts of
                        // 2 and 1.
                        foreach (var commande in commandes.Where(item => item.CodeIntegration == 0))
                        {
                            commande.Statut = CommandeStatutEnum.EnErreur;
                            CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), commande);
                            nbCommandesNonIntegrees++;
                        }

                        // NombreElements records how many orders were sent, not how many were
                        // integrated, and it is set only on this success path.
                        transfertLigne.NombreElements = commandeDTOList.Count;
                    }
                    catch (CommandeIntegrationException cex)
                    {
                        // "INTEGRATION_NON_ACTIVE" is handled without failing: every order becomes
                        // NonIntegree and the transfer line still ends as Termine. Any other
                        // integration error is rethrown as CocktailWebserviceException, so the
                        // outer handler marks the line Erreur. Orders not yet updated at that
                        // point keep status Validee and are picked up again on the next run.
                        if (cex.Type == "INTEGRATION_NON_ACTIVE")
                        {
                            foreach (var commande in commandes)
                            {
                                commande.Statut = CommandeStatutEnum.NonIntegree;
                                CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), commande);
                                nbCommandesNonIntegrees++;
                            }
                        }
                        else
                        {
                            throw new CocktailWebserviceException($"Erreur lors de l'intégration : {cex.Message}");
                        }
                    }

                    // An empty summary means both counts were zero, and in that case no alert is
                    // sent. For example, 3 integrated orders and 0 failures give "3 commandes
                    // envoyées".
                    var stats = "";
                    if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees == 0)
                    {
                        if (nbCommandesIntegrees == 1)
                        {
                            stats += "1 commande envoyée";
                        }
                        else
                        {
                            stats += nbCommandesIntegrees + " commandes envoyées";
                        }
                    }
                    else if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees > 0)
                    {
                        if (nbCommandesIntegrees == 1)
                        {
                            stats += "1 commande envoyée";
                        }
                        else
                        {
                            stats += nbCommandesIntegrees + " commandes envoyées";
                        }

                        if (nbCommandesNonIntegrees == 1)
                        {
                            stats += "et 1 commande non envoyée";
                        }
                        else
                        {
                            stats += "et " + nbCommandesNonIntegrees + " commandes non envoyées";
                        }
                    }
                    else if (nbCommandesIntegrees == 0 && nbCommandesNonIntegrees > 0)
                    {
                        if (nbCommandesNonIntegrees == 1)
                        {
                            stats += "1 commande non envoyée";
                        }
                        else
                        {
                            stats += nbCommandesNonIntegrees + " commandes non envoyées";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(stats))
                    {
                        // Subscribers registered for SynchronisationMessage with the "ALERT"
                        // message and a string argument receive the summary.
                        MessagingCenter.Send(new SynchronisationMessage(), "ALERT", stats);
                    }
                }

                // This status is also reached after INTEGRATION_NON_ACTIVE, so Termine means the
                // run finished, not that the orders were integrated.
                transfertLigne.Statut = TransfertStatutEnum.Termine;
            }
            catch (CocktailWebserviceException cwex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwex.Message;
            }

            // TsReference takes the start time, not the end time. PostTransfertLignes later sends
            // this value to the server.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Sends validated orders one at a time, each under its own transfer line, so a web service
        /// error on one order does not stop the others. The counts are read from each order's
        /// Statut after PostCommande returns, because PostCommande changes the order object in
        /// place. Any status other than Transferee counts as not sent, including orders still
        /// Validee after a web service error.
        /// </summary>
        public async Task PostCommandesValidees(CocktailWebservice cocktailWebservice, TransfertEntity transfert)
        {
            var commandes = CommandeBusinessModel.GetAllByStatut(_appEnvironment.GetProfileDatabaseFile(), CommandeStatutEnum.Validee);
            // Unlike the batch variant, no transfer line is written when there is nothing to send.
            if (commandes.Any())
            {
                var nbCommandesIntegrees = 0;
                var nbCommandesNonIntegrees = 0;
                foreach (var commande in commandes)
                {
                    // Each send is awaited in turn, so orders go out one by one in the order
                    // GetAllByStatut returns them.
                    await PostCommande(cocktailWebservice, transfert, commande);

                    if (commande.Statut == CommandeStatutEnum.Transferee)
                    {
                        nbCommandesIntegrees++;
                    }
                    else
                    {
                        nbCommandesNonIntegrees++;
                    }
                }

                // The summary rules match the batch variant. For example, 1 sent and 0 failed
                // gives "1 commande envoyée".
                var stats = "";
                if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees == 0)
                {
                    if (nbCommandesIntegrees == 1)
                    {
                        stats += "1 commande envoyée";
                    }
                    else
                    {
                        stats += nbCommandesIntegrees + " commandes envoyées";
                    }
                }
                else if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees > 0)
                {
                    if (nbCommandesIntegrees == 1)
                    {
                        stats += "1 commande envoyée";
                    }
                    else
                    {
                        stats += nbCommandesIntegrees + " commandes envoyées";
                    }

                    if (nbCommandesNonIntegrees == 1)
                    {
                        stats += "et 1 commande non envoyée";
                    }
                    else
                    {
                        stats += "et " + nbCommandesNonIntegrees + " commandes non envoyées";
                    }
                }
                else if (nbCommandesIntegrees == 0 && nbCommandesNonIntegrees > 0)
                {
                    if (nbCommandesNonIntegrees == 1)
                    {
                        stats += "1 commande non envoyée";
                    }
                    else
                    {
                        stats += nbCommandesNonIntegrees + " commandes non envoyées";
                    }
                }
                if (!string.IsNullOrWhiteSpace(stats))
                {
                    MessagingCenter.Send(new SynchronisationMessage(), "ALERT", stats);
                }
            }
        }

        /// <summary>
        /// Sends one order as a one-element list and logs the attempt on its own "Commande"
        /// transfer line. The ICommande passed in is changed in place (CodeIntegration,
        /// DateTransfert, Statut), which is how callers learn the outcome. Each change is saved
        /// through a new CommandeEntity built from the interface value.
        /// </summary>
        private async Task PostCommande(CocktailWebservice cocktailWebservice, TransfertEntity transfert, Model.Interfaces.ICommande commande)
        {
            var transfertLigne = new TransfertLigneEntity
            {
                CodeTransfert = transfert.Code,
                TableNom = "Commande",
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
                NombreElements = 0,
                Partiel = false
            };
            // The line is inserted as Encours before sending so the attempt is recorded even if
            // the send fails.
            TransfertLigneBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);

            try
            {
                var commandeDTOList = new List<CommandeDTO>();
                // The DTO is built the same way as in the batch variant: lines that are not
                // IsLigneDonnee, comments, donations, and DateValidation reformatted for the web
                // service.
                var commandeDTO = new CommandeDTO(commande)
                {
                    Lignes = CommandeLigneBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Where(item => !item.IsLigneDonnee).Select(item => new CommandeLigneDTO(item)).ToList(),
                    Commentaires = CommandeCommentaireBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Select(item => new CommandeCommentaireDTO(item)).ToList(),
                    Dons = CommandeDonneBusinessModel.GetAllByCodeCommande(_appEnvironment.GetProfileDatabaseFile(), commande.Code).Select(item => new CommandeDonneDTO(item)).ToList(),
                    DateValidation = DateTime.Parse(commande.DateValidation).ToString("yyyy-MM-dd-HH.mm.ss.ffffff")
                };

                commandeDTOList.Add(commandeDTO);

                try
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    // SendAll takes a list even for one order, so the results are scanned and only
                    // those whose Code equals this order's Code are applied.
                    var commandesIntegration = await CommandeApiManager.SendAll(cocktailWebservice, commandeDTOList);
                    foreach (var commandeIntegration in commandesIntegration)
                    {
                        if (commande.Code == commandeIntegration.Code)
                        {
                            commande.CodeIntegration = commandeIntegration.CodeIntegration;
                            commande.DateTransfert = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            commande.Statut = CommandeStatutEnum.Transferee;
                            CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), new CommandeEntity(commande));
                        }
                    }
                    // If no result matched, the order's CodeIntegration is still 0 and it is
                    // stored as EnErreur.
                    if (commande.CodeIntegration == 0)
                    {
                        commande.Statut = CommandeStatutEnum.EnErreur;
                        CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), new CommandeEntity(commande));
                    }

                    // This is reached both when the order was integrated and when it was marked
                    // EnErreur, so the line's status reflects the call, not the order's outcome.
                    transfertLigne.Statut = TransfertStatutEnum.Termine;
                }
                catch (CommandeIntegrationException cex)
                {
                    // When integration is switched off on the server, the order becomes
                    // NonIntegree instead of failing.
                    if (cex.Type == "INTEGRATION_NON_ACTIVE")
                    {
                        commande.Statut = CommandeStatutEnum.NonIntegree;
                        CommandeBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), new CommandeEntity(commande));
                    }
                    else
                    {
                        // Rethrowing as CocktailWebserviceException sends control to the outer
                        // handler, which marks the transfer line Erreur. The order keeps status
                        // Validee, so PostCommandesValidees will pick it up again.
                        throw new CocktailWebserviceException($"Erreur lors de l'intégration : {cex.Message}");
                    }
                }
            }
            catch (CocktailWebserviceException cwex)
            {
                transfertLigne.Statut = TransfertStatutEnum.Erreur;
                transfertLigne.MessageErreur = cwex.Message;
            }

            // Closing timestamps and the final Update run after both the success path and the
            // Erreur path.
            transfertLigne.TsReference = transfertLigne.Started;
            transfertLigne.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            TransfertLigneBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfertLigne);
        }

        /// <summary>
        /// Sends a single order immediately under its own Commande transfer header and returns
        /// whether that ran without an exception. It returns true even when the order ends up
        /// EnErreur or NonIntegree; callers must read commande.Statut for the actual outcome.
        /// </summary>
        public async Task<bool> PostCommandeDirect(CocktailWebservice cocktailWebservice, Model.Interfaces.ICommande commande)
        {
            var retour = false;
            UtilisateurBusinessModel.Update(_appEnvironment.GetMasterDatabaseFile(), new UtilisateurEntity(_appEnvironment.Utilisateur));
            var transfert = new TransfertEntity
            {
                Type = TransfertTypeEnum.Commande,
                Started = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                Statut = TransfertStatutEnum.Encours,
            };
            // The header is inserted before the try block so the finally block always has a row to
            // update.
            TransfertBusinessModel.Insert(_appEnvironment.GetProfileDatabaseFile(), transfert);
            try
            {
                var nbCommandesIntegrees = 0;
                var nbCommandesNonIntegrees = 0;

                // PostCommande absorbs web service errors and records them on its own transfer
                // line, so those errors do not make this method return false. They show up only in
                // the order's status.
                await PostCommande(cocktailWebservice, transfert, commande);

                if (commande.Statut == CommandeStatutEnum.Transferee)
                {
                    nbCommandesIntegrees++;
                }
                else
                {
                    nbCommandesNonIntegrees++;
                }

                // With a single order the counts are either (1, 0) or (0, 1), so the alert is "1
                // commande envoyée" or "1 commande non envoyée".
                var stats = "";
                if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees == 0)
                {
                    if (nbCommandesIntegrees == 1)
                    {
                        stats += "1 commande envoyée";
                    }
                    else
                    {
                        stats += nbCommandesIntegrees + " commandes envoyées";
                    }
                }
                else if (nbCommandesIntegrees > 0 && nbCommandesNonIntegrees > 0)
                {
                    if (nbCommandesIntegrees == 1)
                    {
                        stats += "1 commande envoyée";
                    }
                    else
                    {
                        stats += nbCommandesIntegrees + " commandes envoyées";
                    }

                    if (nbCommandesNonIntegrees == 1)
                    {
                        stats += "et 1 commande non envoyée";
                    }
                    else
                    {
                        stats += "et " + nbCommandesNonIntegrees + " commandes non envoyées";
                    }
                }
                else if (nbCommandesIntegrees == 0 && nbCommandesNonIntegrees > 0)
                {
                    if (nbCommandesNonIntegrees == 1)
                    {
                        stats += "1 commande non envoyée";
                    }
                    else
                    {
                        stats += nbCommandesNonIntegrees + " commandes non envoyées";
                    }
                }

                if (!string.IsNullOrWhiteSpace(stats))
                {
                    MessagingCenter.Send(new SynchronisationMessage(), "ALERT", stats);
                }

                transfert.Statut = TransfertStatutEnum.Termine;
                retour = true;
            }
            catch (CocktailWebserviceException cwex)
            {
                transfert.Statut = TransfertStatutEnum.Erreur;
                transfert.MessageErreur = cwex.Message;
                retour = false;
            }
            catch (OperationCanceledException ocex)
            {
                transfert.Statut = TransfertStatutEnum.Erreur;
                transfert.MessageErreur = ocex.Message;
                retour = false;
                throw ocex;
            }
            catch (Exception ex)
            {
                transfert.Statut = TransfertStatutEnum.Erreur;
                transfert.MessageErreur = ex.Message;
                retour = false;
            }
            finally
            {
                // This runs on every path, including the rethrown cancellation, so the header is
                // always closed with an end time.
                transfert.Ended = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                TransfertBusinessModel.Update(_appEnvironment.GetProfileDatabaseFile(), transfert);
            }

            return retour;
        }

        /// <summary>
        /// transfertType is treated as a set of bit flags. Each flag that is set adds its tables in
        /// a fixed order; for example, Societe | Commande yields Parametre, Societe, Entrepot,
        /// Theme, Commande. For each table, the most recent transfer line with the given status is
        /// collected, and all of them are sent in one call.
        /// </summary>
        public async Task<bool> PostTransfertLignes(CocktailWebservice cocktailWebservice, TransfertTypeEnum transfertType, TransfertStatutEnum transfertStatut)
        {
            var transfertTables = new List<string>();
            if ((transfertType & TransfertTypeEnum.Societe) != 0)
            {
                transfertTables.Add("Parametre");
                transfertTables.Add("Societe");
                transfertTables.Add("Entrepot");
                transfertTables.Add("Theme");
            }
            if ((transfertType & TransfertTypeEnum.Article) != 0)
            {
                transfertTables.Add("RegroupementFamille");
                transfertTables.Add("Famille");
                transfertTables.Add("ListeArticle");
                transfertTables.Add("ListeArticleLigne");
                transfertTables.Add("UniteArticle");
                transfertTables.Add("Article");
                transfertTables.Add("ArticleZone");
                transfertTables.Add("ArticleSuggere");
            }
            if ((transfertType & TransfertTypeEnum.Tarif) != 0)
            {
                transfertTables.Add("JustificatifPrixZero");
                transfertTables.Add("FraisPort");
                transfertTables.Add("FraisFacturation");
                transfertTables.Add("Tarif");
                transfertTables.Add("TarifArticle");
                transfertTables.Add("ExceptionTarif");
                transfertTables.Add("PrixSpecial");
                transfertTables.Add("Remise");
                transfertTables.Add("ExceptionRemise");
                transfertTables.Add("Marche");
                transfertTables.Add("MarcheArticle");
                transfertTables.Add("Promotion");
                transfertTables.Add("RemiseQuantitative");
                transfertTables.Add("RemiseQuantitativeCumul");
                transfertTables.Add("MiseEnAvant");
            }
            if ((transfertType & TransfertTypeEnum.Client) != 0)
            {
                transfertTables.Add("Client");
                transfertTables.Add("ArticleFavori");
                transfertTables.Add("ArticleClient");
                transfertTables.Add("Facture");
            }
            if ((transfertType & TransfertTypeEnum.Image) != 0)
            {
                transfertTables.Add("ImageSociete");
                transfertTables.Add("ImageRegroupementFamille");
                transfertTables.Add("ImageFamille");
                transfertTables.Add("ImageMiseEnAvant");
                transfertTables.Add("ImageArticleSpecification");
                transfertTables.Add("ArticleSpecification");
                transfertTables.Add("ImageArticle");
            }
            if ((transfertType & TransfertTypeEnum.Commande) != 0)
            {
                transfertTables.Add("Commande");
            }

            var transfertLignes = new List<TransfertLigneDTO>();
            foreach (var transfertTable in transfertTables)
            {
                // Tables with no transfer line in the requested status are skipped.
                var transfertLigne = TransfertLigneBusinessModel.GetLast(_appEnvironment.GetProfileDatabaseFile(), transfertTable, transfertStatut);
                if (transfertLigne != null)
                {
                    // Started, Ended and TsReference are converted to the web service format.
                    // DateTime.Parse throws if any of them is null or cannot be parsed, and that
                    // exception is not caught in this method.
                    var transfertLigneDTO = new TransfertLigneDTO(transfertLigne)
                    {
                        Started = DateTime.Parse(transfertLigne.Started).ToString("yyyy-MM-dd-HH.mm.ss.ffffff"),
                        Ended = DateTime.Parse(transfertLigne.Ended).ToString("yyyy-MM-dd-HH.mm.ss.ffffff"),
                        TsReference = DateTime.Parse(transfertLigne.TsReference).ToString("yyyy-MM-dd-HH.mm.ss.ffffff")
                    };
                    transfertLignes.Add(transfertLigneDTO);
                }
            }

            // When no table has a matching line, no call is made and the method returns true.
            if (transfertLignes.Any())
            {
                try
                {
                    cocktailWebservice.SetDateTimeNow(DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff"));

                    var response = await TransfertLigneApiManager.SendAll(cocktailWebservice, transfertLignes);

                    // Only a response exactly equal to "success" returns true; any other text
                    // returns false.
                    return (response.Equals("success")) ? true : false;
                }
                catch (CocktailWebserviceException)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
