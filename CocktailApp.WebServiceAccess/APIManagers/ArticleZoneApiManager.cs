/*
 * Fetches article-zone records from the web service through Refit and turns each reply envelope
 * into typed results. All three methods take the same path. Each builds an IArticleZoneApi client
 * over the HttpClient of the given CocktailWebservice and calls the endpoint with that instance's
 * cancellation token. It then rejects replies whose Erreur flag is set, compares the hash of Data
 * with the reply's Checksum, and deserializes Data according to DataType. HTTP error replies and
 * malformed JSON are rethrown as CocktailWebserviceException.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    public class ArticleZoneApiManager
    {
        public static async Task<List<ArticleZoneDTO>> ReadAll (CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Stays null unless the json branch assigns it. The handled failure paths all throw,
            // so a null return comes from Data holding the JSON literal null, not from an error.
            List<ArticleZoneDTO> items = null;
            ReceiveMessageDTO result;

            try
            {
                // A new Refit proxy is created on each call, but it wraps the shared HttpClient,
                // so the base address and default headers of that client apply.
                var articleZoneApi = RestService.For<IArticleZoneApi>(cocktailWebservice.HttpClient);

                result = await articleZoneApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
                // An error reply is thrown before any checksum or data handling. This
                // CocktailWebserviceException passes straight to the caller, because the catch
                // blocks below only match ApiException and JsonReaderException.
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                // Both hex strings are lower-cased, so case does not matter: a received Checksum
                // "AB12…" matches a computed "ab12…". The hash covers the exact Data string, so
                // any change to it fails this comparison.
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    // DataType is matched case-insensitively, so "JSON" and "json" both take the
                    // json branch; any other value is rejected with its name in the message.
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            items = JsonConvert.DeserializeObject<List<ArticleZoneDTO>>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                // Refit throws ApiException for a non-success status. Its body is read back as a
                // ReceiveMessageDTO, so the server's ErreurHTTP and ErreurMessage can travel in
                // the new exception.
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                // A null body means no error envelope could be read, so Refit's own message is
                // used instead.
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return items;
        }

        /// <summary>
        /// Same flow as ReadAll, but Data is deserialized into untyped elements. Newtonsoft yields
        /// a JObject for each JSON object and a plain value for each scalar, so callers must
        /// interpret the entries themselves.
        /// </summary>
        public static async Task<List<object>> ReadDeleted (CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            ReceiveMessageDTO result;

            try
            {
                var articleZoneApi = RestService.For<IArticleZoneApi>(cocktailWebservice.HttpClient);

                result = await articleZoneApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            items = JsonConvert.DeserializeObject<List<object>>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return items;
        }

        /// <summary>
        /// Fetches one article zone by codeArticleZone and deserializes Data into a single
        /// ArticleZoneDTO, with the same error and checksum handling as ReadAll.
        /// </summary>
        public static async Task<ArticleZoneDTO> ReadOne (CocktailWebservice cocktailWebservice, int codeArticleZone)
        {
            ArticleZoneDTO item = null;
            ReceiveMessageDTO result;

            try
            {
                var articleZoneApi = RestService.For<IArticleZoneApi>(cocktailWebservice.HttpClient);

                result = await articleZoneApi.ReadOne(cocktailWebservice.CancellationToken, codeArticleZone);
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                string checksum = HashUtil.SHA256HexString(result.Data);
                if (checksum.ToLower().Equals(result.Checksum.ToLower()))
                {
                    switch (result.DataType.ToLower())
                    {
                        case "json":
                            item = JsonConvert.DeserializeObject<ArticleZoneDTO>(result.Data);
                            break;
                        default:
                            throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + result.Checksum);
                }
            }
            catch (ApiException e)
            {
                result = await e.GetContentAsAsync<ReceiveMessageDTO>();
                if (result == null)
                {
                    throw new CocktailWebserviceException(e.Message);
                }
                throw new CocktailWebserviceException(result.ErreurHTTP, result.ErreurMessage);
            }
            catch (JsonReaderException e)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + e.Message);
            }

            return item;
        }
    }

}
