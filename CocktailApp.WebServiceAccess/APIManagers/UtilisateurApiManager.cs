/*
 * Asks the web service to change the current user's password through a Refit client that uses the
 * CocktailWebservice instance's HttpClient and cancellation token, and returns the server's string
 * reply.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Refit;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Accès API Utilisateur.
    /// </summary>
    public class UtilisateurApiManager
    {
        /// <summary>
        /// Wraps newPassword in a "string" envelope with its digest as Checksum and returns the
        /// Data of a "string" reply; server-flagged errors, HTTP failures and malformed JSON all
        /// surface as CocktailWebserviceException.
        /// </summary>
        public async static Task<string> ChangePassword(CocktailWebservice cocktailWebservice, string newPassword)
        {
            string item = null;
            IUtilisateurApi iutilisateurApi = RestService.For<IUtilisateurApi>(cocktailWebservice.HttpClient);
            try
            {
                SendMessageDTO sdM = new SendMessageDTO();
                sdM.Data = newPassword;
                sdM.DataType = "string";
                // The digest covers the password text itself, which travels as is in Data.
                sdM.Checksum = sdM.Data.SHA256HexString();
                ReceiveMessageDTO rdM = await iutilisateurApi.ChangePassword(cocktailWebservice.CancellationToken, sdM).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                    // The reply's Checksum is not compared here; any DataType other than "string",
                    // ignoring case, is refused.
                    if (rdM.DataType.ToLower().Equals("string"))
                    {
                        item = rdM.Data;
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
            }
            catch (ApiException exApi)
            {
                // Reads the server's error envelope from the failed HTTP response, and falls back
                // to Refit's message below if there is none.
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
            return item;
        }
    }
}
