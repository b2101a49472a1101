/*
 * Retrieves JustificatifPrixZero records from the cocktail web service, typed as
 * JustificatifPrixZeroDTO or, for deletions, left as untyped items. Each method builds a Refit
 * IJustificatifPrixZeroApi client on the CocktailWebservice's HttpClient and passes its
 * CancellationToken. It then checks the returned envelope in order: the Erreur flag, then the
 * SHA-256 of Data against Checksum ignoring case, then a json DataType, before deserializing Data.
 * On a Refit API error the error body is read as an envelope. If that read fails or yields
 * nothing, the exception falls back to Refit's own message.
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
    /// Holds no state; every call depends only on its arguments.
    /// </summary>
    public class JustificatifPrixZeroApiManager
    {
        /// <summary>
        /// Obtention de la liste de tous les enregistrements
        /// </summary>
        public static async Task<List<JustificatifPrixZeroDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Assigned only after all three envelope checks pass; otherwise the method throws.
            List<JustificatifPrixZeroDTO> items = null;

            // The proxy reuses the caller's HttpClient, so its configuration applies to every
            // request made here.
            IJustificatifPrixZeroApi justificatifPrixZeroApi = RestService.For<IJustificatifPrixZeroApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // timestampTfr defaults to null and is forwarded unchanged.
                receiveMessage = await justificatifPrixZeroApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                // Data is hashed and compared with Checksum in lower case. So 3F9A… and 3f9a…
                // count as equal, and only a differing digit fails.
                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    // DataType is also compared in lower case, so JSON is accepted; any other type
                    // throws instead of being parsed.
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<JustificatifPrixZeroDTO>>(receiveMessage.Data);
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
                // Reset before the attempt so that the null check below sees null whenever reading
                // the body fails.
                receiveMessage = null;
                try
                {
                    // Any failure while reading the error body, such as a body that is not a valid
                    // envelope, is swallowed here, so the original API error is still reported.
                    receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                }
                // Fallback when no envelope was obtained: Refit's message about the HTTP failure
                // is used instead.
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Covers malformed JSON in Data. The reader's message, which includes where
                // parsing stopped, is kept.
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

            IJustificatifPrixZeroApi justificatifPrixZeroApi = RestService.For<IJustificatifPrixZeroApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                receiveMessage = await justificatifPrixZeroApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        // Json.NET turns each element into a JToken, typically a JObject, which is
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
                receiveMessage = null;
                try
                {
                    receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                }
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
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
        public static async Task<JustificatifPrixZeroDTO> ReadOne(CocktailWebservice cocktailWebservice, int id)
        {
            JustificatifPrixZeroDTO item = null;

            IJustificatifPrixZeroApi justificatifPrixZeroApi = RestService.For<IJustificatifPrixZeroApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // id is sent as-is; this method makes no check for zero or negative values before
                // the request.
                receiveMessage = await justificatifPrixZeroApi.ReadOne(cocktailWebservice.CancellationToken, id);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        // A Data value of the JSON literal null yields a null item, which is
                        // returned without error.
                        item = JsonConvert.DeserializeObject<JustificatifPrixZeroDTO>(receiveMessage.Data);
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
                receiveMessage = null;
                try
                {
                    receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                }
                if (receiveMessage == null)
                    throw new CocktailWebserviceException(apiException.Message);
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
