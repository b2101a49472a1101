/*
 * Fetches special prices from the web service through a Refit proxy built on the HttpClient of a
 * CocktailWebservice, and turns each reply envelope into DTOs. Every method follows the same path.
 * It calls the endpoint with the object's CancellationToken, rejects an envelope whose Erreur flag
 * is set, compares a digest of Data with the envelope's Checksum, accepts only the json DataType,
 * and then deserializes Data with Json.NET. Refit's ApiException and Json.NET's
 * JsonReaderException are rewrapped as CocktailWebserviceException. The class keeps no state of
 * its own; the CocktailWebservice passed in supplies the client and the token.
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
    /// Gestion du prix spécial
    /// </summary>
    public static class PrixSpecialApiManager
    {
        /// <summary>
        /// Liste complète des prix spéciaux
        /// </summary>
        /// <returns>Liste PrixSpecialDTO</returns>
        public static async Task<List<PrixSpecialDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr=null)
        {
            // Stays null until the json branch assigns it, because every other path throws. A null
            // return therefore means the deserializer itself produced null, for instance when Data
            // is the JSON text null.
            List<PrixSpecialDTO> items = null;

            // A new proxy is built on each call, but it sends through the HttpClient shared by
            // cocktailWebservice, so whatever that client is configured with (such as its base
            // address) applies to the request.
            IPrixSpecialApi cocktailWebserviceApi = RestService.For<IPrixSpecialApi>(cocktailWebservice.HttpClient);
            // Declared outside the try so the ApiException handler can reuse the same variable for
            // the error body.
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // timestampTfr is forwarded unchanged and defaults to null; the token lets whoever
                // owns cocktailWebservice cancel the request.
                receivedMessageDTO = await cocktailWebserviceApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // A reply that arrives normally can still report a failure through its own Erreur
                // flag. In that case ErreurMessage becomes the exception text and Data is never
                // examined.
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // Integrity check: the digest computed from the received Data must equal the
                // Checksum sent alongside it before anything is deserialized.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                // Both sides are lowercased, so the case of the hex digits doesn't matter: a
                // computed "ab12ef" matches a sent "AB12EF". On a mismatch the items are never
                // built.
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    // DataType is also compared case-insensitively, so "JSON" and "Json" both
                    // pass; any other value ends in the exception below.
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Json.NET raises JsonReaderException for malformed text, and the second
                        // catch handles it.
                        items = JsonConvert.DeserializeObject<List<PrixSpecialDTO>>(receivedMessageDTO.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + receivedMessageDTO.DataType);
                    }
                }
                else
                {
                    // The message carries both digests, so a mismatch can be diagnosed from the
                    // exception text alone.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + receivedMessageDTO.Checksum);
                }
            }
            catch (ApiException apiException)
            {
                // Refit raises ApiException for a failed HTTP response. Its body is read as a
                // ReceiveMessageDTO to recover the server's own error details. An exception thrown
                // by this call is not handled by the sibling JsonReaderException clause, because
                // catch clauses only guard the try block.
                receivedMessageDTO = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                if (receivedMessageDTO == null)
                {
                    // No usable error body, so Refit's own message is used instead.
                    throw new CocktailWebserviceException(apiException.Message);
                }
                // The server-supplied HTTP error and message go to the two-argument constructor.
                throw new CocktailWebserviceException(receivedMessageDTO.ErreurHTTP, receivedMessageDTO.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Only reader-level syntax errors land here. JsonSerializationException is a
                // sibling of JsonReaderException in Json.NET, not a subclass, so it does not enter
                // this clause.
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
            // Holds the deleted codes. Because List<dynamic> is List<object> at run time, Json.NET
            // gives primitive values, so Data "[12, 15]" becomes two boxed long values rather than
            // ints, and object elements become JObject.
            List<dynamic> items = null;

            IPrixSpecialApi cocktailWebserviceApi = RestService.For<IPrixSpecialApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // Same envelope handling as ReadAll, but from the ReadDeleted endpoint, with
                // timestampTfr passed on as is.
                receivedMessageDTO = await cocktailWebserviceApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                // Same digest rule as ReadAll: the checksum must match before Data is trusted for
                // deserialization.
                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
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
                // The error body is recovered just as in ReadAll; a failure while reading it
                // escapes this handler unwrapped.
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

            // Returns whatever the deserializer produced, possibly null, as described for ReadAll.
            return items;
        }        

        /// <summary>
        /// Lecture d'un prix spécial dans la base
        /// </summary>
        /// <returns>PrixSpecialDTO ou exception si non trouvé</returns>
        public static async Task<PrixSpecialDTO> ReadOne(CocktailWebservice cocktailWebservice, int codePrixSpecial)
        {
            // Stays null unless the json branch turns Data into a single PrixSpecialDTO.
            PrixSpecialDTO item = null;

            IPrixSpecialApi cocktailWebserviceApi = RestService.For<IPrixSpecialApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receivedMessageDTO = null;
            try
            {
                // codePrixSpecial goes straight to the endpoint with no local range check, so zero
                // or negative codes reach the server.
                receivedMessageDTO = await cocktailWebserviceApi.ReadOne(cocktailWebservice.CancellationToken, codePrixSpecial);
                if (receivedMessageDTO.Erreur)
                {
                    throw new CocktailWebserviceException(receivedMessageDTO.ErreurMessage);
                }

                string checksum = receivedMessageDTO.Data.SHA256HexString();
                if (checksum.ToLower().Equals(receivedMessageDTO.Checksum.ToLower()))
                {
                    if (receivedMessageDTO.DataType.ToLower().Equals("json"))
                    {
                        // Data must be a single JSON object here. A JSON array raises
                        // JsonSerializationException rather than JsonReaderException.
                        item = JsonConvert.DeserializeObject<PrixSpecialDTO>(receivedMessageDTO.Data);                        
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

            // If Data holds the JSON literal null, the result is null with no exception.
            return item;
        }

    }
}
