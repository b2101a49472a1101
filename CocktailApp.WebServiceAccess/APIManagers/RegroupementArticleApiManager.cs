/*
 * Reads article groupings from the web service through a Refit proxy on the CocktailWebservice
 * HttpClient. Each method awaits the endpoint with the shared CancellationToken, raises on an
 * envelope whose Erreur flag is set, verifies a digest of Data against Checksum ignoring case,
 * accepts only the json DataType, and deserializes Data with Json.NET. Unlike
 * PrixSpecialApiManager and PromotionApiManager, the ApiException handlers guard the read of the
 * error body with their own try/catch. Any failure there falls back to a message built from the
 * ApiException, so that path always ends in CocktailWebserviceException. No state is kept between
 * calls.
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
    /// Gestion du RegroupementArticle
    /// </summary>
    public class RegroupementArticleApiManager
    {
        /// <summary>
        /// Liste complète des regroupement article - sans détail
        /// </summary>
        /// <returns>Liste RegroupementArticleDTO</returns>
        public static async Task<List<RegroupementArticleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr=null)
        {
            // Set only on the json path; every other branch throws.
            List<RegroupementArticleDTO> items = null;

            // A fresh proxy per call, sending through the caller's HttpClient and so using that
            // client's configuration.
            IRegroupementArticleApi cocktailWebserviceApi = RestService.For<IRegroupementArticleApi>(cocktailWebservice.HttpClient);
            // Declared before the try so the ApiException handler can reuse it.
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // timestampTfr is optional and forwarded as received.
                receivedMessageDTO = await cocktailWebserviceApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // The envelope can carry a server-side failure even when the HTTP exchange
                // succeeded; ErreurMessage is then raised and Data is not examined.
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // The locally computed digest of Data is the value checked against the server's
                // Checksum.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                // Case-insensitive, so "0F3A" and "0f3a" count as equal; any other difference
                // rejects the reply.
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    // Accepts "json" in any letter case; other types are refused below.
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // The summary describes these groupings as without detail; the list is
                        // whatever array Data holds.
                        items = JsonConvert.DeserializeObject<List<RegroupementArticleDTO>>(receivedMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    // Both digests are included for diagnosis.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // Reading the body is guarded here: a body that is empty or not a
                // ReceiveMessageDTO must not replace the ApiException with an unrelated error.
                try
                {
                    receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    // Any failure while parsing the body is treated the same as having no body.
                    receivedMessageDTO = null;
                }
                if (receivedMessageDTO == null)
                {
                    // This fallback prefixes the same "format incorrect" wording used for JSON
                    // errors, followed by Refit's message.
                    throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + apiException.Message);
                }
                // A parsed error envelope supplies the HTTP error and message from the server.
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Json.NET syntax errors in Data arrive here; other Json.NET exception types are
                // not caught by this clause.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }

        /// <summary>
        /// Liste des codes supprimés
        /// </summary>
        /// <returns>Liste code supprimé</returns>
        public static async Task<List<dynamic>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Deleted codes arrive untyped: numbers as boxed long, and objects as JObject.
            List<dynamic> items = null;

            IRegroupementArticleApi cocktailWebserviceApi = RestService.For<IRegroupementArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // Uses the ReadDeleted endpoint; timestampTfr is forwarded unchanged.
                receivedMessageDTO = await cocktailWebserviceApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // The same digest rule as ReadAll applies before any parsing.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // For example, Data "[5]" yields a one-element list holding the long value
                        // 5.
                        items = JsonConvert.DeserializeObject<List<dynamic>>(receivedMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // Error-body recovery is guarded exactly as in ReadAll, so every ApiException ends
                // as CocktailWebserviceException.
                try
                {
                    receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    receivedMessageDTO = null;
                }
                if (receivedMessageDTO == null)
                {
                    throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + apiException.Message);
                }
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }        

        /// <summary>
        /// Lecture d'un regroupement article dans la base
        /// </summary>
        /// <returns>RegroupementArticleDTO ou exception si le regroupement article n'existe pas</returns>
        public static async Task<RegroupementArticleDTO> ReadOne(CocktailWebservice cocktailWebservice, int code)
        {
            // Null until a single RegroupementArticleDTO is deserialized.
            RegroupementArticleDTO item = null;

            IRegroupementArticleApi cocktailWebserviceApi = RestService.For<IRegroupementArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // code is sent as given; zero or negative values are not checked locally.
                receivedMessageDTO = await cocktailWebserviceApi.ReadOne(cocktailWebservice.CancellationToken, code);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Data must be one JSON object; an array here causes
                        // JsonSerializationException, which the JsonReaderException clause does
                        // not catch.
                        item = JsonConvert.DeserializeObject<RegroupementArticleDTO>(receivedMessageDTO.Data);                        
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // The body read is guarded, as in the other methods of this class.
                try
                {
                    receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    receivedMessageDTO = null;
                }
                if (receivedMessageDTO == null)
                {
                    // A missing or unreadable body yields the prefixed fallback built from Refit's
                    // message.
                    throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + apiException.Message);
                }
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            // Null only when the deserializer returns null, as for the JSON literal null.
            return item;
        }

    }
}
