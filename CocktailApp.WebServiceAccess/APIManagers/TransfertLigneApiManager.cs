/*
 * Uploads a batch of transfer lines to the web service and returns the string the server replies
 * with. The records are serialized to compact JSON, wrapped in a SendMessageDTO with their digest
 * as Checksum, and sent through a Refit client built on the CocktailWebservice instance's
 * HttpClient and cancellation token. Server-flagged errors, HTTP failures and JSON syntax errors
 * all reach the caller as CocktailWebserviceException.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Accès API TransfertLigne.
    /// </summary>
    public class TransfertLigneApiManager
    {
        /// <summary>
        /// Envoi l'ensemble des ligne de transfert du magasin vers le serveur.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="transfertlignes">Enregistrements à envoyer.</param>
        /// <returns>Code retour.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<string> SendAll(CocktailWebservice cocktailWebservice, List<TransfertLigneDTO> transfertlignes)
        {
            // Only the "string" reply branch assigns this value; every other outcome throws.
            string ret = null;
            ITransfertLigneApi itransfertLigneApi = RestService.For<ITransfertLigneApi>(cocktailWebservice.HttpClient);
            try
            {
                SendMessageDTO sdM = new SendMessageDTO();
                // NullValueHandling.Ignore leaves out properties whose value is null, so a record
                // with a null field is sent without that key; Formatting.None keeps the text
                // compact.
                sdM.Data = JsonConvert.SerializeObject(transfertlignes, Formatting.None,
                            new JsonSerializerSettings
                            {
                                NullValueHandling = NullValueHandling.Ignore
                            });
                sdM.DataType = "json";
                // The digest is taken after serialization, over exactly the string placed in Data,
                // so the server can recompute it; changing Data after this line would break the
                // match.
                sdM.Checksum = sdM.Data.SHA256HexString();
                // The envelope is sent with the instance's token, so cancelling that token aborts
                // the upload.
                ReceiveMessageDTO rdM = await itransfertLigneApi.Send(cocktailWebservice.CancellationToken, sdM).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                    // The reply's Checksum is not compared here. Only a "string" reply is
                    // accepted; "json" and any other type both end in the not-implemented error.
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                    else if (rdM.DataType.ToLower().Equals("string"))
                    {
                        // The server's Data is returned unchanged as the result code.
                        ret = rdM.Data;
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
            }
            catch (ApiException exApi)
            {
                // On a non-success HTTP status, the server's error envelope is read from the
                // response body when one is present.
                ReceiveMessageDTO rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                if (rdM == null)
                {
                    throw new CocktailWebserviceException(exApi.Message);
                }
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            return ret;
        }
    }
}
