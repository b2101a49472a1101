/*
 * Reads promotions from the web service and mirrors the envelope handling of
 * PrixSpecialApiManager, with IPromotionApi and PromotionDTO in its place. Each method builds a
 * Refit proxy on the caller's CocktailWebservice HttpClient and awaits the call with its
 * CancellationToken. It rejects envelopes flagged Erreur, checks Data against Checksum
 * case-insensitively, accepts only the json DataType, and deserializes with Json.NET. HTTP
 * failures (ApiException) and malformed JSON (JsonReaderException) become
 * CocktailWebserviceException. The class is not static, but all its members are static and it
 * holds no instance state.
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
    /// Gestion de la promotion
    /// </summary>
    public class PromotionApiManager
    {
        /// <summary>
        /// Liste complète des promotions
        /// </summary>
        /// <returns>Liste PromotionDTO</returns>
        public static async Task<List<PromotionDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr=null)
        {
            // Assigned only on the json path; any other outcome throws before the return is
            // reached.
            List<PromotionDTO> items = null;

            // The proxy is rebuilt per call; the HttpClient and its configuration come from
            // cocktailWebservice.
            IPromotionApi cocktailWebserviceApi = RestService.For<IPromotionApi>(cocktailWebservice.HttpClient);
            // Kept outside the try so the ApiException handler can overwrite it with the parsed
            // error body.
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // timestampTfr defaults to null and is passed through unchanged.
                receivedMessageDTO = await cocktailWebserviceApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // A delivered envelope may still mark itself as failed; its ErreurMessage is then
                // raised and Data is ignored.
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // The digest of Data is computed locally and must agree with the Checksum the
                // server sent.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                // Lowercasing both strings makes the comparison ignore letter case, so hex written
                // in upper case by one side and lower case by the other still matches.
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    // Only json is accepted, whatever its letter case; any other DataType is
                    // reported with its value in the message below.
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // A JSON array of promotion objects is expected; the literal null yields a
                        // null list.
                        items = JsonConvert.DeserializeObject<List<PromotionDTO>>(receivedMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    // Both digests appear in the text so the mismatch is visible without a
                    // debugger.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // Non-success HTTP status: the response body is parsed as a ReceiveMessageDTO to
                // get the server's ErreurHTTP and ErreurMessage. This call is not wrapped, so an
                // exception from it is not caught by the JsonReaderException clause below.
                receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receivedMessageDTO == null)
                {
                    // No error envelope in the body, so Refit's message is used as is.
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // This covers only syntax errors raised by the Json.NET reader.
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
            // At run time the elements are plain objects: numbers arrive as boxed long, and
            // objects arrive as JObject.
            List<dynamic> items = null;

            IPromotionApi cocktailWebserviceApi = RestService.For<IPromotionApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // Uses the ReadDeleted endpoint; timestampTfr is forwarded unchanged.
                receivedMessageDTO = await cocktailWebserviceApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // Same digest comparison as ReadAll; on a mismatch the list is never built.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // For example, Data "[3, 8]" yields a list of two long values.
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
                // Same recovery of the server's error envelope as in ReadAll.
                receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receivedMessageDTO == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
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
        /// Lecture d'une promotion dans la base
        /// </summary>
        /// <returns>PromotionDTO ou exception si non trouvé</returns>
        public static async Task<PromotionDTO> ReadOne(CocktailWebservice cocktailWebservice, int codePromotion)
        {
            // Null until the json branch deserializes one PromotionDTO.
            PromotionDTO item = null;

            IPromotionApi cocktailWebserviceApi = RestService.For<IPromotionApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // codePromotion is sent as given, with no local validation of its value.
                receivedMessageDTO = await cocktailWebserviceApi.ReadOne(cocktailWebservice.CancellationToken, codePromotion);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Data must be one JSON object; an array here raises
                        // JsonSerializationException, not JsonReaderException.
                        item = JsonConvert.DeserializeObject<PromotionDTO>(receivedMessageDTO.Data);                        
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
                receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receivedMessageDTO == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            // A null result comes only from the deserializer returning null, for example for the
            // JSON literal null.
            return item;
        }

    }
}
