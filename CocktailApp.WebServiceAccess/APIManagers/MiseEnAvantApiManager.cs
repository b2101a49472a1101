/*
 * Fetches MiseEnAvantDTO records, and separately the deleted entries, from the web service with an
 * IMiseEnAvantApi Refit proxy over the CocktailWebservice's HttpClient and cancellation token.
 * Data is trusted only after the Erreur flag is clear and its SHA-256 hex digest matches Checksum
 * ignoring case. It must also be labelled json before it is deserialised. Refit errors, failed
 * checks and JSON syntax errors are all turned into CocktailWebserviceException.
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
    public static class MiseEnAvantApiManager
    {
        /// <summary>
        /// timestampTfr is passed straight to the API call; the default is null. The result is null
        /// only if Data is the JSON literal null.
        /// </summary>
        public static async Task<List<MiseEnAvantDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<MiseEnAvantDTO> items = null;
            // The proxy wraps the shared HttpClient, so base address, headers and connection reuse
            // come from the CocktailWebservice instance.
            var miseEnAvantApi = RestService.For<IMiseEnAvantApi>(cocktailWebservice.HttpClient);

            try
            {
                // Lecture webservice
                var apiResponse = await miseEnAvantApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // The envelope can report an error while the HTTP call itself succeeded. That case
                // is raised here, before any digest work.
                if (apiResponse.Erreur)
                {
                    throw new CocktailWebserviceException(apiResponse.ErreurMessage);
                }

                // Contrôle checksum
                string dataResultChecksum = apiResponse.Data.SHA256HexString();
                // Both hex strings are lowered before comparing, so the case the server uses for
                // its digest does not matter.
                if (dataResultChecksum.ToLower().Equals(apiResponse.Checksum.ToLower()))
                {
                    // Conversion des données en liste d'objets
                    if (apiResponse.DataType.ToLower().Equals("json"))
                    {
                        // Reached only for a json DataType in any case. Data "[]" gives an empty
                        // list.
                        items = JsonConvert.DeserializeObject<List<MiseEnAvantDTO>>(apiResponse.Data);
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
                // ApiException comes from Refit on a non-success status. The body is read as
                // ReceiveMessageDTO for the server's error code and message.
                var messageResult = await apiEx.GetContentAsAsync<ReceiveMessageDTO>();
                if (messageResult == null)
                {
                    throw new CocktailWebserviceException(apiEx.Message);
                }
                throw new CocktailWebserviceException(messageResult.ErreurHTTP, messageResult.ErreurMessage);
            }
            catch (JsonReaderException jex)
            {
                // The Json.NET message is kept in the text, so the position of the syntax error
                // can still be traced.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jex.Message);
            }

            return items;
        }

        /// <summary>
        /// Deleted entries use the same checks but stay untyped. Json.NET gives a JObject for each
        /// JSON object and a boxed value for each number or string.
        /// </summary>
        public static async Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            var miseEnAvantApi = RestService.For<IMiseEnAvantApi>(cocktailWebservice.HttpClient);

            try
            {
                // Lecture webservice
                var apiResponse = await miseEnAvantApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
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
                        // Items are not converted here. Data "null" makes the method return null.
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
                    // When the error body holds no readable message, only Refit's own message is
                    // carried over.
                    throw new CocktailWebserviceException(apiEx.Message);
                }
                throw new CocktailWebserviceException(messageResult.ErreurHTTP, messageResult.ErreurMessage);
            }
            catch (JsonReaderException jex)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jex.Message);
            }

            // Only reached when every check passed. The exceptions thrown in the try leave
            // unchanged through neither catch.
            return items;
        }
    }
}
