/*
 * Reads family groupings from the web service with the same envelope checks as the other API
 * managers. Each method builds a Refit proxy over the CocktailWebservice HttpClient and awaits it
 * with that object's CancellationToken. It throws when Erreur is set, requires a digest of Data to
 * match Checksum ignoring case, accepts only the json DataType, and deserializes with Json.NET.
 * Like RegroupementArticleApiManager, the ApiException handlers swallow failures while reading the
 * error body. Their fallback, however, uses Refit's message without the "format incorrect" prefix.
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
    /// Gestion du RegroupementFamille
    /// </summary>
    public static class RegroupementFamilleApiManager
    {
        /// <summary>
        /// Liste complète des regroupement famille - sans détail
        /// </summary>
        /// <returns>Liste RegroupementFamilleDTO</returns>
        public static async Task<List<RegroupementFamilleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr=null)
        {
            // Left null until the json branch succeeds; all other branches throw.
            List<RegroupementFamilleDTO> items = null;

            // A per-call proxy; transport settings come from the HttpClient held by
            // cocktailWebservice.
            IRegroupementFamilleApi cocktailWebserviceApi = RestService.For<IRegroupementFamilleApi>(cocktailWebservice.HttpClient);
            // Declared outside the try so the ApiException handler can assign the error envelope
            // to it.
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // timestampTfr is optional and forwarded unchanged to the endpoint.
                receivedMessageDTO = await cocktailWebserviceApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // A successful HTTP reply can still carry Erreur; its ErreurMessage is then raised
                // without looking at Data.
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // The digest of Data is computed on this side for comparison with the sent
                // Checksum.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                // Both values are lowercased, so a sent "C0FFEE" matches a computed "c0ffee". A
                // real difference throws before deserialization.
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    // The json check ignores case; any other DataType is reported with its value.
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Expects a JSON array of family groupings; the JSON literal null leaves
                        // items null.
                        items = JsonConvert.DeserializeObject<List<RegroupementFamilleDTO>>(receivedMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    // Both digests are placed in the message to make the mismatch traceable.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // Parsing the error body may itself fail, for instance on an empty or non-envelope
                // body; that failure is absorbed here so the ApiException still drives the
                // outcome.
                try
                {
                    receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                }
                catch (Exception)
                {
                    // A body that cannot be parsed is handled like a missing one.
                    receivedMessageDTO = null;
                }
                if (receivedMessageDTO == null)
                {
                    // Fallback: Refit's message alone, unlike RegroupementArticleApiManager, which
                    // adds a prefix.
                    throw new CocktailWebserviceException(apiException.Message);
                }
                // A parsed envelope supplies the server's HTTP error and message.
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Covers syntax errors from the Json.NET reader only.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            return items;
        }

        /// <summary>
        /// Liste des codes supprimés
        /// </summary>
        /// <returns>Liste des codes supprimés</returns>
        public static async Task<List<dynamic>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Elements are untyped: numeric codes come back as boxed long, and objects as JObject.
            List<dynamic> items = null;

            IRegroupementFamilleApi cocktailWebserviceApi = RestService.For<IRegroupementFamilleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // Calls ReadDeleted with the optional timestampTfr passed through as is.
                receivedMessageDTO = await cocktailWebserviceApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // The same integrity check as ReadAll must pass before the codes are parsed.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // For example, Data "[7, 9]" yields two long values, 7 and 9.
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
                // The body read is guarded as in ReadAll, so every ApiException leaves as
                // CocktailWebserviceException.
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
        /// Lecture d'un regroupement famille dans la base
        /// </summary>
        /// <returns>RegroupementFamilleDTO ou exception si non trouvé</returns>
        public static async Task<RegroupementFamilleDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeRegroupementFamille)
        {
            // Null until one RegroupementFamilleDTO is deserialized.
            RegroupementFamilleDTO item = null;

            IRegroupementFamilleApi cocktailWebserviceApi = RestService.For<IRegroupementFamilleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // codeRegroupementFamille is forwarded with no local range check, so zero or
                // negative codes reach the server.
                receivedMessageDTO = await cocktailWebserviceApi.ReadOne(cocktailWebservice.CancellationToken, codeRegroupementFamille);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Data must be a single JSON object; an array here raises
                        // JsonSerializationException rather than JsonReaderException.
                        item = JsonConvert.DeserializeObject<RegroupementFamilleDTO>(receivedMessageDTO.Data);                        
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
                // Guarded body read, identical to the list methods of this class.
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
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + jsonReaderException.Message);
            }

            // Can be null only if Data deserializes to null, such as the JSON literal null.
            return item;
        }

    }
}
