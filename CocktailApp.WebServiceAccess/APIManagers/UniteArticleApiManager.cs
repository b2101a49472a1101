/*
 * Reads article-unit records from the web service, including deleted ones, or a single record by
 * id. Each method creates a Refit client for IUniteArticleApi on the HttpClient of the
 * CocktailWebservice instance and awaits the request with that instance's CancellationToken,
 * without resuming on the caller's context. The reply envelope must pass three checks in turn: no
 * Erreur flag, a SHA256HexString of Data equal to Checksum (ignoring case), and a "json" DataType.
 * Only then is Data deserialized. Any failure on the way, including Refit HTTP errors and
 * malformed JSON, reaches the caller as a CocktailWebserviceException; the methods keep no shared
 * state.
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
    /// <summary>
    /// Accès API UniteArticle.
    /// </summary>
    public class UniteArticleApiManager
    {
        /// <summary>
        /// Récupère l'ensemble des UniteArticle du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<UniteArticleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Assigned only once all checks pass; the JSON literal null in Data would also leave
            // it null.
            List<UniteArticleDTO> items = null;
            // A throwaway proxy that sends through the instance's shared HttpClient.
            IUniteArticleApi iuniteArticleApi = RestService.For<IUniteArticleApi>(cocktailWebservice.HttpClient);
            // Declared before the try so the catch clause can also use it for the error body.
            ReceiveMessageDTO rdM;
            try
            {
                // A null timestampTfr is the default and is forwarded as is.
                rdM = await iuniteArticleApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                // The server's own failure flag is checked first, and its message is reported as
                // given.
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                // Integrity is checked on the raw text, before deserialization, so that parsing
                // never sees Data that fails the checksum.
                string checksum = rdM.Data.SHA256HexString();
                // Matching ignores case, so the digest may be sent in upper or lower case hex;
                // Checksum must not be null.
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    // DataType must be non-null and equal to "json" in any casing; other types are
                    // refused with their name.
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // A JSON array of UniteArticleDTO is expected; a syntax error is turned
                        // into the service's exception below.
                        items = JsonConvert.DeserializeObject<List<UniteArticleDTO>>(rdM.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                }
                else
                {
                    // Both digests are included so a mismatch can be traced.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + rdM.Checksum);
                }
            }
            catch (ApiException exApi)
            {
                // Refit's ApiException carries the response body, which may hold the server's
                // error envelope.
                rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                if (rdM == null)
                {
                    // If no envelope can be read from the body, Refit's message is reported
                    // instead.
                    throw new CocktailWebserviceException(exApi.Message);
                }
                // Passes on the HTTP error code and message taken from the envelope.
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                // The JSON reader's message is kept inside the wrapped exception.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            // Only returned after the flag, digest and type checks have all succeeded.
            return items;
        }

        /// <summary>
        /// Récupère les UniteArticle supprimés du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            IUniteArticleApi iuniteArticleApi = RestService.For<IUniteArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                rdM = await iuniteArticleApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // With object as the element type, each entry keeps Newtonsoft's untyped
                        // form, for example a JObject for a JSON object or a long for an integer.
                        items = JsonConvert.DeserializeObject<List<object>>(rdM.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + rdM.Checksum);
                }
            }
            catch (ApiException exApi)
            {
                rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                if (rdM == null)
                {
                    throw new CocktailWebserviceException(exApi.Message);
                }
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            return items;
        }

        /// <summary>
        /// Récupère un UniteArticle.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="id">Id UniteArticle.</param>
        /// <returns>Elément.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<UniteArticleDTO> ReadOne(CocktailWebservice cocktailWebservice, int id)
        {
            UniteArticleDTO item = null;
            IUniteArticleApi iuniteArticleApi = RestService.For<IUniteArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                // The id is forwarded without validation.
                rdM = await iuniteArticleApi.ReadOne(cocktailWebservice.CancellationToken, id).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // A single JSON object is decoded here instead of a list.
                        item = JsonConvert.DeserializeObject<UniteArticleDTO>(rdM.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                }
                else
                {
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + rdM.Checksum);
                }
            }
            catch (ApiException exApi)
            {
                rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                if (rdM == null)
                {
                    throw new CocktailWebserviceException(exApi.Message);
                }
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            return item;
        }
    }
}
