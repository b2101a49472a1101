/*
 * Fetches article data from the cocktail web service through a Refit client built over the
 * CocktailWebservice's HttpClient, and turns each response envelope into typed results. ReadAll,
 * ReadDeleted and ReadOne follow the same path: call the endpoint with the caller's cancellation
 * token, reject an envelope flagged as an error, compare the payload's SHA256HexString with the
 * sent checksum, require a "json" data type, then deserialize. HTTP error responses go through
 * ReadErrorContent, which tries to read an error envelope from the response body. The failures
 * handled here are rethrown as CocktailWebserviceException.
 */
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using CocktailApp.Common.Extensions;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Class manager d'APIs pour l'API article 
    /// </summary>
    public static class ArticleApiManager 
    {
        /// <summary>
        /// Lecture des articles
        /// </summary>
        /// <param name="cocktailWebservice"></param>
        /// <param name="timestampTfr">Dernier timestamp lu en local</param>
        /// <returns>Liste articles</returns>
        public async static Task<List<ArticleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Stays null unless every check below passes.
            List<ArticleDTO> items = null;
            // A new Refit proxy is built on each call, but it reuses the caller's HttpClient, so
            // base address and headers come from CocktailWebservice.
            IArticleApi restApi = RestService.For<IArticleApi>(cocktailWebservice.HttpClient);

            ReceiveMessageDTO receiveMessage = null;
            try
            {
                // A null timestampTfr is passed through as is.
                receiveMessage = await restApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);

                // A server-side error reported inside a successful HTTP response is checked first,
                // before Data is hashed or parsed.
                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                // Vérification du controle de donnée
                string checksum = receiveMessage.Data.SHA256HexString();
                // The hash is taken over the raw Data string before any parsing, and both sides
                // are lowercased so hex case does not matter: "AB12" and "ab12" count as equal.
                if (!checksum.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receiveMessage.Checksum);

                // Only "json" is accepted, in any letter case, such as "JSON" or "Json".
                if (!receiveMessage.DataType.ToLower().Equals("json"))
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessage.DataType);
                // Deserialization is the last step, so a JsonReaderException here can only come
                // from malformed Data.
                items = JsonConvert.DeserializeObject<List<ArticleDTO>>(receiveMessage.Data);
            }
            catch (ApiException apiException)
            {
                // Non-success HTTP status codes land here, and the body may still hold an error
                // envelope with an HTTP code and message.
                receiveMessage = await ReadErrorContent(apiException);
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
                // Uses the server's own HTTP error code and message when the body could be read as
                // an envelope.
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Malformed JSON in Data is wrapped so callers see one exception type with the
                // parser's message.
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            // Reached only when all checks passed and the payload was parsed.
            return items;
        }

        /// <summary>
        /// Lecture des articles supprimés
        /// </summary>
        /// <param name="cocktailWebservice"></param>
        /// <param name="timestampTfr">Dernier timestamp lu en local</param>
        /// <returns>Liste articles supprimés</returns>
        public async static Task<List<Object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<Object> items = null;
            IArticleApi restApi = RestService.For<IArticleApi>(cocktailWebservice.HttpClient);

            ReceiveMessageDTO receiveMessage = null;
            try
            {
                // Same envelope handling as ReadAll; only the endpoint and result type differ.
                receiveMessage = await restApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                // Vérification du controle de donnée
                string checksum = receiveMessage.Data.SHA256HexString();
                // The same case-insensitive checksum check as in ReadAll, run over the raw Data
                // string.
                if (!checksum.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receiveMessage.Checksum);

                if (!receiveMessage.DataType.ToLower().Equals("json"))
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessage.DataType);
                // With Object as element type, Json.NET yields untyped values such as JObject or
                // primitives, not DTOs, so callers must interpret each element.
                items = JsonConvert.DeserializeObject<List<Object>>(receiveMessage.Data);
            }
            catch (ApiException apiException)
            {
                // Same fallback as in ReadAll: the server's envelope if readable, otherwise the
                // Refit message.
                receiveMessage = await ReadErrorContent(apiException);
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }

        /// <summary>
        /// Lecture article
        /// </summary>
        /// <param name="cocktailWebservice"></param>
        /// <param name="codeArticle">Code de l'article à lire</param>
        /// <returns>Article</returns>
        public async static Task<ArticleDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeArticle)
        {
            // Stays null if any step fails, or if Data is the JSON literal null.
            ArticleDTO item = null;
            IArticleApi restApi = RestService.For<IArticleApi>(cocktailWebservice.HttpClient);

            ReceiveMessageDTO receiveMessage = null;
            try
            {
                // codeArticle is the only request input; there is no timestamp filter here.
                receiveMessage = await restApi.ReadOne(cocktailWebservice.CancellationToken, codeArticle);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                // Vérification du controle de donnée
                string checksum = receiveMessage.Data.SHA256HexString();
                if (!checksum.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receiveMessage.Checksum);

                if (!receiveMessage.DataType.ToLower().Equals("json"))
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessage.DataType);

                // Parses a single object rather than a list, so a JSON array in Data makes
                // Json.NET throw.
                item = JsonConvert.DeserializeObject<ArticleDTO>(receiveMessage.Data);
            }
            catch (ApiException apiException)
            {
                // A missing article or any other HTTP error code takes this path, like the list
                // reads.
                receiveMessage = await ReadErrorContent(apiException);
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return item;
        }

        /// <summary>
        /// Lecture du contenu d'erreur retourné par le webservice
        /// </summary>
        private static async Task<ReceiveMessageDTO> ReadErrorContent(ApiException apiException)
        {
            // Never throws; the callers' null check depends on that.
            try
            {
                // The body is parsed as the same envelope type used for successful replies.
                return await apiException.GetContentAsAsync<ReceiveMessageDTO>();
            }
            catch (Exception)
            {
                // Any failure while reading or parsing the body, such as an empty or non-JSON
                // body, gives null, so callers fall back to the ApiException message.
                return null;
            }
        }


    }
}
