/*
 * Reads client records from the web service and unwraps the reply envelope into ClientDTO objects
 * or untyped lists. Each method creates an IClientApi proxy over the HttpClient held by the
 * CocktailWebservice argument and calls the endpoint with its cancellation token. It throws when
 * the Erreur flag is set or the hash of Data disagrees with Checksum, and deserializes Data only
 * when DataType is json. Refit HTTP errors and JSON parse errors are converted into
 * CocktailWebserviceException.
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

    public static class ClientApiManager
    {
        /// <summary>
        /// timestampTfr is forwarded unchanged to IClientApi.ReadAll, so the default null reaches
        /// the endpoint as is. The result is the deserialized client list.
        /// </summary>
        public static async Task<List<ClientDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Assigned only in the json branch; the handled failure paths throw, so null is
            // returned only when Data is the JSON literal null.
            List<ClientDTO> items = null;
            ReceiveMessageDTO result;

            try
            {
                var clientApi = RestService.For<IClientApi>(cocktailWebservice.HttpClient);

                // Cancelling the token raises OperationCanceledException, which none of the catch
                // blocks below handle, so it reaches the caller unwrapped.
                result = await clientApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // Checked first, so an error reply never reaches checksum or parsing. The
                // resulting exception is not rewrapped by the catches below.
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                // The comparison ignores case: a computed "3f9a…" matches a received "3F9A…". Any
                // difference in the Data string itself changes the hash and leads to the else
                // branch.
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            items = JsonConvert.DeserializeObject<List<ClientDTO>>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                // The non-success response body is parsed as the same envelope type, so the
                // server's ErreurHTTP code and ErreurMessage can be passed on.
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                // When the body yields no envelope, only the Refit exception message is kept.
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                // Raised when Data is not well-formed JSON; the parser's message is appended to
                // the wrapper's text.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return items;
        }

        /// <summary>
        /// Like ReadAll, but elements are left untyped: JSON objects become JObject instances and
        /// scalars become plain values, so the caller decides how to read them.
        /// </summary>
        public static async Task<List<object>> ReadDeleted (CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            ReceiveMessageDTO result;

            try
            {
                var clientApi = RestService.For<IClientApi>(cocktailWebservice.HttpClient);

                result = await clientApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            items = JsonConvert.DeserializeObject<List<object>>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return items;
        }

        /// <summary>
        /// Fetches a single client by codeClient. Data must hold one JSON object, which is
        /// deserialized into a ClientDTO under the same checks as ReadAll.
        /// </summary>
        public static async Task<ClientDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeClient)
        {
            ClientDTO item = null;
            ReceiveMessageDTO result;

            try
            {
                var clientApi = RestService.For<IClientApi>(cocktailWebservice.HttpClient);

                result = await clientApi.ReadOne(cocktailWebservice.CancellationToken, codeClient);
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            item = JsonConvert.DeserializeObject<ClientDTO>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return item;
        }
    }

}
