/*
 * Loads suggested-article data from the web service with a Refit proxy of IArticleSuggereApi and
 * turns the ReceiveMessageDTO envelope into DTOs or untyped values. Each of ReadAll, ReadDeleted
 * and ReadOne calls the API using the HttpClient and CancellationToken of the CocktailWebservice.
 * It fails on an envelope marked Erreur and checks the SHA256HexString of Data against Checksum.
 * Only a json DataType is deserialized, with Json.NET. ApiException and JsonReaderException are
 * both converted into CocktailWebserviceException, and nothing is retained between calls.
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
    /// Holds static methods and no fields, so each call builds a new Refit proxy and depends only
    /// on its arguments.
    /// </summary>
    public class ArticleSuggereApiManager
    {
        /// <summary>
        /// Returns all suggested articles, passing timestampTfr through unchanged (null by
        /// default). A null list is returned only if Data is the JSON literal null.
        /// </summary>
        public static async Task<List<ArticleSuggereDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<ArticleSuggereDTO> items = null;

            // Refit resolves request URLs against the HttpClient's configured base address and
            // sends that client's default headers.
            var ApiMethode = RestService.For<IArticleSuggereApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // A reply whose Erreur flag is set is rejected before hashing or parsing. Only
                // ErreurMessage goes into the exception.
                if (receiveMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
                }

                // Test checksum
                var cs = receiveMessageDTO.Data.SHA256HexString();
                // The comparison ignores hex letter case by lowercasing both sides: "7E2A"
                // received matches "7e2a" computed. A mismatch throws with both values shown.
                if (cs.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
                {
                    // DataType passes in any letter case as long as it lowercases to "json".
                    // Anything else throws with the value named.
                    if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ArticleSuggereDTO>>(receiveMessageDTO.Data);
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
                // Reset before the try because the catch below is empty. The null left after a
                // failed read is what sends control to the fallback, and it also satisfies
                // definite assignment.
                receiveMessageDTO = null;
                try
                {
                    // The body of the failed HTTP response is read as an envelope to recover the
                    // server's ErreurHTTP and ErreurMessage.
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                }
                // An unreadable or missing envelope falls back to Refit's exception message.
                if (receiveMessageDTO == null)
                {
                    throw new CocktailWebserviceException(ApiException.Message);
                }
                // With a valid envelope, the server's own error fields describe the failure.
                throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Malformed JSON found inside the try is rewrapped with the reader's message, so
                // callers handle a single exception type.
                throw new CocktailWebserviceException(
                    "Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }
        /// <summary>
        /// Same pipeline as ReadAll, deserialized into List&lt;object&gt;. Elements are Json.NET's
        /// untyped values, JObject for objects and primitives for scalars, and callers must inspect
        /// them.
        /// </summary>
        public static async Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;

            var ApiMethode = RestService.For<IArticleSuggereApi>(cocktailWebservice.HttpClient);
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
                        items = JsonConvert.DeserializeObject<List<object>>(receiveMessageDTO.Data);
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
                receiveMessageDTO = null;
                try
                {
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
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
        /// Requests a single suggestion by codeArticleSuggere and parses Data into one
        /// ArticleSuggereDTO. The checks match ReadAll.
        /// </summary>
        public static async Task<ArticleSuggereDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeArticleSuggere)
        {
            ArticleSuggereDTO item = null;

            var ApiMethode = RestService.For<IArticleSuggereApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessageDTO;
            try
            {
                receiveMessageDTO = await ApiMethode.ReadOne(cocktailWebservice.CancellationToken, codeArticleSuggere);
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
                        item = JsonConvert.DeserializeObject<ArticleSuggereDTO>(receiveMessageDTO.Data);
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
                // As in the list methods, resetting to null here lets the empty catch leave a
                // value that the test below can read.
                receiveMessageDTO = null;
                try
                {
                    receiveMessageDTO = await ApiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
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
