/*
 * Fetches famille records from the web service through a Refit client and turns each response
 * envelope into typed results. Every method follows the same path: it builds a client over the
 * caller's HttpClient, sends the request with the caller's cancellation token, and rejects
 * envelopes flagged as errors. It then checks that the hash of the Data text matches the Checksum
 * field and deserializes Data only when DataType is JSON. HTTP failures and JSON reader errors are
 * rethrown as CocktailWebserviceException, so callers handle a single exception type.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Refit;
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Holds no state: each method gets its HttpClient and CancellationToken from the
    /// CocktailWebservice argument, so the caller owns the client's lifetime, base address and
    /// cancellation.
    /// </summary>
    public static class FamilleApiManager
    {
        /// <summary>
        /// Returns the whole famille list; timestampTfr is passed to IFamilleApi.ReadAll as given,
        /// and null is the default when the caller omits it.
        /// </summary>
        public static async Task<List<FamilleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<FamilleDTO> items = null;
            // A new Refit proxy is built on every call but shares the caller's HttpClient, so
            // headers and base address set on that client apply here.
            var familleApi = RestService.For<IFamilleApi>(cocktailWebservice.HttpClient);

            try
            {
                // Lecture webservice
                var apiResponse = await familleApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // An error can arrive inside a successful HTTP response, so the flag is tested
                // first; a failed envelope's Data is never hashed or parsed.
                if (apiResponse.Erreur)
                {
                    throw new CocktailWebserviceException(apiResponse.ErreurMessage);
                }

                // Contrôle checksum
                string dataResultChecksum = apiResponse.Data.SHA256HexString();
                // Both sides are lowercased before comparing, so an uppercase checksum such as
                // "AB12…" still matches a lowercase "ab12…". Data is hashed exactly as received,
                // so it must not be trimmed or re-encoded beforehand.
                if (dataResultChecksum.ToLower().Equals(apiResponse.Checksum.ToLower()))
                {
                    // Conversion des données en liste d'objets
                    if (apiResponse.DataType.ToLower().Equals("json"))
                    {
                        // If Data is the JSON literal null, items stays null and the caller
                        // receives null rather than an empty list.
                        items = JsonConvert.DeserializeObject<List<FamilleDTO>>(apiResponse.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + apiResponse.DataType);
                    }
                }
                else
                {
                    // The message carries both the computed and the received checksum, so a
                    // mismatch can be diagnosed from the exception alone.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + dataResultChecksum + " <> " + apiResponse.Checksum);
                }
            }
            catch (ApiException apiEx)
            {
                // Refit raises ApiException for a non-success HTTP status; the error body is read
                // as the service's ReceiveMessageDTO so its HTTP code and message can be passed
                // on.
                var messageResult = await apiEx.GetContentAsAsync<ReceiveMessageDTO>();
                if (messageResult == null)
                {
                    // With no readable error body, Refit's own message is the only detail left to
                    // report.
                    throw new CocktailWebserviceException(apiEx.Message);
                }
                throw new CocktailWebserviceException(messageResult.ErreurHTTP, messageResult.ErreurMessage);
            }
            catch (JsonReaderException jex)
            {
                // Malformed JSON in Data is rewrapped, keeping the parser's message for context.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jex.Message);
            }

            return items;
        }

        /// <summary>
        /// Reads deleted famille entries as List&lt;object&gt; because no DTO is bound. Newtonsoft
        /// yields JObject for JSON objects and plain CLR values such as long or string for scalars,
        /// so callers must inspect each element.
        /// </summary>
        public static async Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            var familleApi = RestService.For<IFamilleApi>(cocktailWebservice.HttpClient);

            try
            {
                // Lecture webservice
                var apiResponse = await familleApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (apiResponse.Erreur)
                {
                    throw new CocktailWebserviceException(apiResponse.ErreurMessage);
                }

                // Contrôle checksum
                string dataResultChecksum = apiResponse.Data.SHA256HexString();
                if (dataResultChecksum.ToLower().Equals(apiResponse.Checksum.ToLower()))
                {
                    // Conversion des données en liste d'objets
                    if (apiResponse.DataType.ToLower().Equals("json"))
                    {
                        // Deserializing into object keeps every element untyped, whatever its
                        // shape.
                        items = JsonConvert.DeserializeObject<List<object>>(apiResponse.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + apiResponse.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + dataResultChecksum + " <> " + apiResponse.Checksum);
                }
            }
            catch (ApiException apiEx)
            {
                var messageResult = await apiEx.GetContentAsAsync<ReceiveMessageDTO>();
                if (messageResult == null)
                {
                    throw new CocktailWebserviceException(apiEx.Message);
                }
                throw new CocktailWebserviceException(messageResult.ErreurHTTP, messageResult.ErreurMessage);
            }
            catch (JsonReaderException jex)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jex.Message);
            }

            return items;
        }

        /// <summary>
        /// Fetches a single famille by codeFamille, with the same status, checksum and type checks
        /// as the list reads.
        /// </summary>
        public static async Task<FamilleDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeFamille)
        {
            // Every path that does not throw assigns item, so this default is returned only when
            // Data decodes to null.
            FamilleDTO item = default(FamilleDTO);
            var familleApi = RestService.For<IFamilleApi>(cocktailWebservice.HttpClient);

            try
            {
                // Lecture webservice
                var apiResponse = await familleApi.ReadOne(cocktailWebservice.CancellationToken, codeFamille);
                if (apiResponse.Erreur)
                {
                    throw new CocktailWebserviceException(apiResponse.ErreurMessage);
                }

                // Contrôle checksum
                string dataResultChecksum = apiResponse.Data.SHA256HexString();
                if (dataResultChecksum.ToLower().Equals(apiResponse.Checksum.ToLower()))
                {
                    // Conversion des données en liste d'objets
                    if (apiResponse.DataType.ToLower().Equals("json"))
                    {
                        // Data holds one object here, not an array, so it is deserialized directly
                        // into FamilleDTO.
                        item = JsonConvert.DeserializeObject<FamilleDTO>(apiResponse.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + apiResponse.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + dataResultChecksum + " <> " + apiResponse.Checksum);
                }
            }
            catch (ApiException apiEx)
            {
                var messageResult = await apiEx.GetContentAsAsync<ReceiveMessageDTO>();
                if (messageResult == null)
                {
                    throw new CocktailWebserviceException(apiEx.Message);
                }
                throw new CocktailWebserviceException(messageResult.ErreurHTTP, messageResult.ErreurMessage);
            }
            catch (JsonReaderException jex)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jex.Message);
            }

            return item;
        }
    }
}
