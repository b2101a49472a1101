/*
 * Fetches ListeArticle records from the cocktail web service as ListeArticleDTO objects or, for
 * deletions, as untyped items. Each method creates a Refit IListeArticleApi client on the
 * CocktailWebservice's HttpClient and sends its CancellationToken. It accepts the reply only after
 * the envelope passes three checks in order: the Erreur flag, a case-insensitive SHA-256 match of
 * Data against Checksum, and a json DataType. Refit API errors are re-read as an envelope to
 * surface the service's ErreurHTTP and ErreurMessage. Malformed JSON becomes a
 * CocktailWebserviceException.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using Newtonsoft.Json;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.WebService;
using CocktailApp.Common.Extensions;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// No fields, so the methods are independent and may be called in any order.
    /// </summary>
    public class ListeArticleApiManager
    {
        /// <summary>
        /// Obtention de la liste de tous les enregistrements
        /// </summary>
        public static async Task<List<ListeArticleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Stays null only when Data is the JSON literal null; every failed check throws rather
            // than returning.
            List<ListeArticleDTO> items = null;

            // Built per call on the shared HttpClient, so base address and default headers come
            // from CocktailWebservice.
            IListeArticleApi listeArticleApi = RestService.For<IListeArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                receiveMessage = await listeArticleApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);

                // Checked first, so an envelope flagged as an error is never hashed or parsed,
                // whatever its Data holds.
                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                // Lowercasing both sides makes the hex comparison case-insensitive: 3F9A… equals
                // 3f9a…, but a single differing digit throws below with both values in the
                // message.
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    // Only json, in any letter case, is parsed; any other DataType value throws.
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ListeArticleDTO>>(receiveMessage.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException($"Type données non implémenté : {receiveMessage.DataType}");
                    }
                }
                else
                {
                    throw new CocktailWebserviceException($"Contrôle de données incorrect : {hash} <> {receiveMessage.Checksum}");
                }
            }
            catch (Refit.ApiException apiException)
            {
                // Refit raises ApiException for non-success responses. The body is read back as an
                // envelope to recover the service's own error details.
                receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                // Null means no envelope came back from the body, so Refit's message is used
                // instead.
                if (receiveMessage == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
                }
                // ErreurHTTP and ErreurMessage from the service replace Refit's generic text.
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Only JsonReaderException is caught here, so malformed Data is reported by this
                // catch. A JSON shape mismatch raises JsonSerializationException, which propagates
                // unchanged.
                throw new CocktailWebserviceException($"Retour Webservice au format incorrect. Message : {jsonReaderException.Message}");
            }

            return items;
        }

        /// <summary>
        /// Obtention de tous les enregistrements supprimés
        /// </summary>
        public static async Task<List<dynamic>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<dynamic> items = null;

            IListeArticleApi listeArticleApi = RestService.For<IListeArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                receiveMessage = await listeArticleApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        // Json.NET gives each element as a JToken, typically a JObject, which is
                        // read by property name at run time.
                        items = JsonConvert.DeserializeObject<List<dynamic>>(receiveMessage.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException($"Type données non implémenté : {receiveMessage.DataType}");
                    }
                }
                else
                {
                    throw new CocktailWebserviceException($"Contrôle de données incorrect : {hash} <> {receiveMessage.Checksum}");
                }
            }
            catch (Refit.ApiException apiException)
            {
                receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receiveMessage == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException($"Retour Webservice au format incorrect. Message : {jsonReaderException.Message}");
            }

            return items;
        }

        /// <summary>
        /// Obtention d'un enregistrement à partir de son Id
        /// </summary>
        public static async Task<ListeArticleDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeListeArticle)
        {
            ListeArticleDTO item = null;

            IListeArticleApi listeArticleApi = RestService.For<IListeArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // codeListeArticle is forwarded unchanged, and the result is a single
                // ListeArticleDTO rather than a list.
                receiveMessage = await listeArticleApi.ReadOne(cocktailWebservice.CancellationToken, codeListeArticle);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        item = JsonConvert.DeserializeObject<ListeArticleDTO>(receiveMessage.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException($"Type données non implémenté : {receiveMessage.DataType}");
                    }
                }
                else
                {
                    throw new CocktailWebserviceException($"Contrôle de données incorrect : {hash} <> {receiveMessage.Checksum}");
                }
            }
            catch (Refit.ApiException apiException)
            {
                receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receiveMessage == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException($"Retour Webservice au format incorrect. Message : {jsonReaderException.Message}");
            }

            return item;
        }

    }
}
