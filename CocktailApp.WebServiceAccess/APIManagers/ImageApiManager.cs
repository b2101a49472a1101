/*
 * Fetches image records from the cocktail web service and turns each response envelope into
 * ImageDTO objects or, for deletions, into untyped items. Each method builds a Refit IImageApi
 * client over the HttpClient held by the passed CocktailWebservice and sends the call with that
 * object's CancellationToken. It then checks the ReceiveMessageDTO envelope in a fixed order:
 * first the Erreur flag, then a case-insensitive match between the SHA-256 hex of Data and
 * Checksum, then a DataType of json. Only after these checks does it deserialize Data. Failed
 * checks and JsonReaderException become CocktailWebserviceException, as do Refit API errors once
 * their body has been read. The class keeps no state of its own, so the methods can be called
 * independently and in any order.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.IO;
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
    /// Static methods only. All per-call context, meaning the HTTP client and the cancellation
    /// token, comes in through the CocktailWebservice argument.
    /// </summary>
    public class ImageApiManager
    {
        /// <summary>
        /// Obtention de la liste de tous les enregistrements
        /// </summary>
        public static async Task<List<ImageDTO>> ReadAll(CocktailWebservice cocktailWebservice, string typeImage, string timestampTfr = null)
        {
            // Stays null only when every check passes but Data deserializes to null, for example
            // the JSON literal null. Every failure path throws instead of returning.
            List<ImageDTO> items = null;

            // A fresh Refit proxy is generated on each call, but it wraps the caller's HttpClient,
            // so base address, default headers and connection reuse all come from
            // CocktailWebservice.
            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // typeImage and timestampTfr are passed to the service unchanged, including a null
                // timestampTfr. The token lets the caller cancel the request.
                receiveMessage = await imageApi.ReadAll(cocktailWebservice.CancellationToken, typeImage, timestampTfr);

                // Checked before the checksum, so an envelope flagged as an error never reaches
                // the hash comparison or parsing.
                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                // Integrity check: Data is hashed with the SHA256HexString extension and compared
                // with the Checksum sent alongside it. A payload whose hash differs is rejected
                // before any parsing.
                string hash = receiveMessage.Data.SHA256HexString();
                // Both sides are lowercased, so hex letter case does not matter: a computed 3F9A…
                // matches a Checksum of 3f9a…, while any differing digit goes to the else branch.
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    // Only a DataType of json, in any letter case such as JSON or Json, is parsed.
                    // Any other type is refused with an exception naming it.
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ImageDTO>>(receiveMessage.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException($"Type données non implémenté : {receiveMessage.DataType}");
                    }
                }
                else
                {
                    // The message carries both the computed hash and the received Checksum, so a
                    // mismatch can be diagnosed from the exception text alone.
                    throw new CocktailWebserviceException($"Contrôle de données incorrect : {hash} <> {receiveMessage.Checksum}");
                }
            }
            catch (Refit.ApiException apiException)
            {
                // Refit raises ApiException for non-success HTTP responses. The service's error
                // body is read back as the same envelope type so its ErreurHTTP and ErreurMessage
                // can be passed on.
                receiveMessage = await apiException.GetContentAsAsync<ReceiveMessageDTO>();
                // Null means no envelope was obtained from the body, so only Refit's own message
                // is available.
                if (receiveMessage == null)
                {
                    throw new CocktailWebserviceException(apiException.Message);
                }
                throw new CocktailWebserviceException(receiveMessage.ErreurHTTP, receiveMessage.ErreurMessage);
            }
            catch (JsonReaderException jsonReaderException)
            {
                // Raised for malformed JSON. A well-formed payload whose shape does not fit the
                // target type raises JsonSerializationException instead, which is not caught here.
                // The reader's message, which includes where parsing stopped, is kept.
                throw new CocktailWebserviceException($"Retour Webservice au format incorrect. Message : {jsonReaderException.Message}");
            }

            return items;
        }

        /// <summary>
        /// Obtention de tous les enregistrements supprimés
        /// </summary>
        public static async Task<List<dynamic>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Deleted records are deserialized without a DTO type, so each element is left
            // untyped.
            List<dynamic> items = null;

            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // Unlike ReadAll, no typeImage is sent; only the optional timestampTfr accompanies
                // the request.
                receiveMessage = await imageApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        // Json.NET turns each element into a JToken, typically a JObject per JSON
                        // object, whose properties callers read by name at run time.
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
        public static async Task<ImageDTO> ReadOne(CocktailWebservice cocktailWebservice, string typeImage, int codeFichier)
        {
            ImageDTO item = null;

            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // The envelope is parsed by hand here because this endpoint returns a raw Stream
                // rather than a ReceiveMessageDTO.
                JsonSerializer jsonSerializer = JsonSerializer.Create();

                // codeFichier selects the single file under typeImage. Both values are sent
                // unchanged.
                Stream StreamResponse = await imageApi.ReadOne(cocktailWebservice.CancellationToken, typeImage, codeFichier);

                using (MemoryStream memoryStreamResponse = new MemoryStream())
                {
                    // The whole response is first copied into memory in 1024-byte chunks with the
                    // same cancellation token. A cancellation here throws
                    // OperationCanceledException, which none of the catch clauses handle.
                    await StreamResponse.CopyToAsync(memoryStreamResponse, 1024, cocktailWebservice.CancellationToken);
                    // CopyToAsync leaves the position at the end of the memory stream; without
                    // rewinding, the reader would find nothing to read.
                    memoryStreamResponse.Seek(0, SeekOrigin.Begin);
                    using (StreamReader streamReader = new StreamReader(memoryStreamResponse))
                    using (JsonTextReader jsonTextReader = new JsonTextReader(streamReader))
                    {
                        // Malformed envelope JSON raises JsonReaderException here and is reported
                        // through the same format-error catch as a malformed Data payload.
                        receiveMessage = jsonSerializer.Deserialize<ReceiveMessageDTO>(jsonTextReader);
                    }
                }

                // From here on the checks match ReadAll, except that Data holds one ImageDTO
                // rather than a list.
                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        item = JsonConvert.DeserializeObject<ImageDTO>(receiveMessage.Data);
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

        /// <summary>
        /// Obtention du paquet de l'ensemble des enregistrements à partir de son Id de début
        /// </summary>
        public static async Task<List<ImageDTO>> ReadPacket(CocktailWebservice cocktailWebservice, string typeImage, int nombreImage, int imageDebut, string timestampTfr = null)
        {
            List<ImageDTO> items = null;

            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // nombreImage and imageDebut are forwarded without any range check in this method,
                // so zero or negative values go to the service as they are.
                receiveMessage = await imageApi.ReadPacket(cocktailWebservice.CancellationToken, typeImage, nombreImage, imageDebut, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ImageDTO>>(receiveMessage.Data);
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
        /// Obtention de tous les enregistrements sans les binaires
        /// </summary>
        public static async Task<List<ImageDTO>> ReadAllMetadata(CocktailWebservice cocktailWebservice, string typeImage, string timestampTfr = null)
        {
            List<ImageDTO> items = null;

            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // Same envelope handling as ReadAll; only the endpoint called differs, and the
                // ImageDTO objects hold whatever fields Data contains.
                receiveMessage = await imageApi.ReadAllMetadata(cocktailWebservice.CancellationToken, typeImage, timestampTfr);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        items = JsonConvert.DeserializeObject<List<ImageDTO>>(receiveMessage.Data);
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
        /// Obtention d'une liste de blobs créés
        /// </summary>
        public static async Task<List<ImageDTO>> ReadListBlob(CocktailWebservice cocktailWebservice, string typeImage, List<int> codesFichier)
        {
            List<ImageDTO> items = null;

            IImageApi imageApi = RestService.For<IImageApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO receiveMessage;

            try
            {
                // The codes are sent as one comma-separated string. For example, [3, 17, 42]
                // becomes "3,17,42" and an empty list becomes an empty string. A null list makes
                // String.Join throw ArgumentNullException before any request is made.
                string codesFichierList = String.Join(",", codesFichier);

                receiveMessage = await imageApi.ReadListBlob(cocktailWebservice.CancellationToken, typeImage, codesFichierList);

                if (receiveMessage.Erreur)
                    throw new CocktailWebserviceException(receiveMessage.ErreurMessage);

                string hash = receiveMessage.Data.SHA256HexString();
                if (hash.ToLower().Equals(receiveMessage.Checksum.ToLower()))
                {
                    if (receiveMessage.DataType.ToLower().Equals("json"))
                    {
                        // The list is returned in the order the service sends it. Nothing here
                        // matches items back to codesFichier or checks that every code was found.
                        items = JsonConvert.DeserializeObject<List<ImageDTO>>(receiveMessage.Data);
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

    }
}
