/*
 * Reads article-specification data from the web service through a Refit proxy of
 * IArticleSpecificationApi and unwraps the ReceiveMessageDTO envelope of each reply. ReadAll,
 * ReadDeleted and ReadOne each call the API with the HttpClient and CancellationToken of the
 * CocktailWebservice. Each then refuses an envelope with Erreur set and verifies Data against
 * Checksum via SHA256HexString. Data is deserialized only for a json DataType. All three send
 * Refit's ApiException through the private ToServiceException, which maps it to
 * CocktailWebserviceException using the error body when it can be read.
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
    /// Static methods only, with no fields, so calls share nothing beyond the CocktailWebservice
    /// passed in.
    /// </summary>
    public class ArticleSpecificationApiManager
   {
        /// <summary>
        /// Returns the full specification list, forwarding timestampTfr unchanged (null if
        /// omitted). The result is null only when Data is the JSON literal null.
        /// </summary>
        public static async Task<List<ArticleSpecificationDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<ArticleSpecificationDTO> items = null;

            var ApiMethode = RestService.For<IArticleSpecificationApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // The Erreur flag is tested before hashing or parsing. A flagged reply therefore
                // fails with its ErreurMessage alone.
                if (receiveMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
                }

                // Test checksum
                var cs = receiveMessageDTO.Data.SHA256HexString();
                // Both values are lowercased before comparison, so "9BC0" received matches "9bc0"
                // computed. Any other difference throws and shows both strings.
                if (cs.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
                {
                    // Only a DataType that lowercases to "json" is deserialized. Other types throw
                    // with the received DataType named.
                    if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ArticleSpecificationDTO>>(receiveMessageDTO.Data);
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
                // The helper returns the exception rather than throwing it. The throw statement
                // here therefore ends the catch block, so the compiler sees that no path falls
                // through to return items.
                throw await ToServiceException(ApiException);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Malformed JSON met inside the try, for instance in DeserializeObject, is
                // rewrapped with the reader's message. Callers then only handle
                // CocktailWebserviceException.
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }
        /// <summary>
        /// Uses the same steps as ReadAll, but deserializes into List&lt;object&gt;. JSON objects
        /// become JObject and scalars become primitives, so callers must read them untyped.
        /// </summary>
        public static async Task<List<Object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<Object> items = null;

            var ApiMethode = RestService.For<IArticleSpecificationApi>(cocktailWebservice.HttpClient);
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
                throw await ToServiceException(ApiException);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }
        /// <summary>
        /// Fetches one specification by codeArticle and parses Data as a single
        /// ArticleSpecificationDTO. It uses the same checks and ToServiceException mapping as the
        /// list methods.
        /// </summary>
        public static async Task<ArticleSpecificationDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeArticle)
        {
            ArticleSpecificationDTO item = null;

            var ApiMethode = RestService.For<IArticleSpecificationApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadOne(cocktailWebservice.CancellationToken, codeArticle);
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
                        item = JsonConvert.DeserializeObject<ArticleSpecificationDTO>(receiveMessageDTO.Data);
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
                throw await ToServiceException(ApiException);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return item;
        }

        /// <summary>
        /// Shared by all three methods, so the mapping from ApiException to
        /// CocktailWebserviceException is defined once.
        /// </summary>
        private static async Task<CocktailWebserviceException> ToServiceException(ApiException apiException)
        {
            // The initial null is what remains when the body cannot be deserialized, because the
            // catch below is empty. It also satisfies definite assignment for the test that
            // follows.
            ReceiveMessageDTO errorDTO = null;
            try
            {
                errorDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
            }
            catch (Exception)
            {
            }
            // With no readable envelope, Refit's own exception message becomes the text.
            if (errorDTO == null)
            {
                return new CocktailWebserviceException(apiException.Message);
            }
            // When the body is a valid envelope, the server's ErreurHTTP and ErreurMessage are
            // used.
            return new CocktailWebserviceException(errorDTO.ErreurHTTP, errorDTO.ErreurMessage);
        }
   }
}
