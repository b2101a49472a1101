/*
 * Fetches client-article records from the web service through a Refit proxy of IArticleClientApi
 * and unwraps the ReceiveMessageDTO envelope that each call returns. ReadAll, ReadDeleted and
 * ReadOne follow the same pipeline. Each sends the request with the HttpClient and
 * CancellationToken of the given CocktailWebservice. It then rejects an envelope flagged Erreur
 * and compares the SHA256HexString of Data with Checksum. Only after that does it deserialize Data
 * with Json.NET, and only when DataType is json. HTTP error responses, malformed JSON and failed
 * checks all surface as CocktailWebserviceException, and no state is kept between calls.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Has only static methods and caches nothing, so every call builds its own proxy and the
    /// methods can be called in any order.
    /// </summary>
    public class ArticleClientApiManager
    {
        /// <summary>
        /// timestampTfr is passed to the API exactly as given and is null by default. The result is
        /// null only when Data is the JSON literal null, because every other path either assigns
        /// items or throws.
        /// </summary>
        public static async Task<List<ArticleClientDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<ArticleClientDTO> items = null;

            // Refit builds the proxy over the shared HttpClient, so the base address and default
            // headers come from that client's configuration.
            var ApiMethode = RestService.For<IArticleClientApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // The envelope's Erreur flag is checked before anything else, so a flagged reply
                // never reaches the checksum or the deserializer. Only ErreurMessage is carried
                // into the exception.
                if (receiveMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
                }

                // Test checksum
                var cs = receiveMessageDTO.Data.SHA256HexString();
                // Both strings are lowercased so that hex digits match in either case. For
                // example, a Checksum of "A1F0" equals a computed "a1f0". On a mismatch the
                // exception message shows the computed value, then "<>", then the received
                // Checksum.
                if (cs.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
                {
                    // DataType is compared in lowercase, so "JSON" and "Json" are both accepted.
                    // Any other value throws with that value in the message.
                    if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ArticleClientDTO>>(receiveMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException(
                            "Type données non implémenté : " + receiveMessageDTO.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + cs + " <> " +
                                                          receiveMessageDTO.Checksum);
                }
            }
            catch (ApiException ApiException)
            {
                // Refit raises ApiException for a non-success HTTP status. The body is read as a
                // ReceiveMessageDTO first so that the server's ErreurHTTP and ErreurMessage can be
                // passed on.
                try
                {
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    // A body that cannot be read as an envelope is treated as absent. This keeps a
                    // second, unrelated exception from replacing the HTTP failure.
                    receiveMessageDTO = null;
                }
                if (receiveMessageDTO == null)
                {
                    // With no envelope, only Refit's own message describes the failure.
                    throw new CocktailWebserviceException(ApiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // JSON that cannot be parsed inside the try, for example in DeserializeObject, is
                // converted here. Callers therefore see CocktailWebserviceException, and the
                // reader's message is kept.
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }
        /// <summary>
        /// Follows the same steps as ReadAll but deserializes to List&lt;object&gt;, so the
        /// elements arrive untyped. Json.NET yields JObject for JSON objects and primitive values
        /// such as long or string for scalars, and callers have to inspect them.
        /// </summary>
        public static async Task<List<Object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<Object> items = null;

            var ApiMethode = RestService.For<IArticleClientApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (receiveMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
                }

                // Test checksum
                var cs = receiveMessageDTO.Data.SHA256HexString();
                if (cs.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
                {
                    if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<Object>>(receiveMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException(
                            "Type données non implémenté : " + receiveMessageDTO.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + cs + " <> " +
                                                          receiveMessageDTO.Checksum);
                }
            }
            catch (ApiException ApiException)
            {
                try
                {
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    receiveMessageDTO = null;
                }
                if (receiveMessageDTO == null)
                {
                    throw new CocktailWebserviceException(ApiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }
        /// <summary>
        /// Sends codeArticleClient to the API's ReadOne and deserializes Data as a single
        /// ArticleClientDTO. The Erreur, checksum and DataType checks and the exception mapping are
        /// the same as in ReadAll.
        /// </summary>
        public static async Task<ArticleClientDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeArticleClient)
        {
            ArticleClientDTO item = null;

            var ApiMethode = RestService.For<IArticleClientApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadOne(cocktailWebservice.CancellationToken, codeArticleClient);
                if (receiveMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
                }

                // Test checksum
                var cs = receiveMessageDTO.Data.SHA256HexString();
                if (cs.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
                {
                    if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        item = JsonConvert.DeserializeObject<ArticleClientDTO>(receiveMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException(
                            "Type données non implémenté : " + receiveMessageDTO.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + cs + " <> " +
                                                          receiveMessageDTO.Checksum);
                }
            }
            catch (ApiException ApiException)
            {
                try
                {
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    receiveMessageDTO = null;
                }
                if (receiveMessageDTO == null)
                {
                    throw new CocktailWebserviceException(ApiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return item;
        }
    }
}
