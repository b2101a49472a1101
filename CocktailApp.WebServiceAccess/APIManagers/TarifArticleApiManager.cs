/*
 * Reads tariff-per-article records from the web service: all of them, the deleted ones, or one by
 * its code. Each method opens a Refit client for ITarifArticleApi on the HttpClient held by the
 * CocktailWebservice instance and passes along that instance's CancellationToken. It then checks
 * the reply envelope in a fixed order: server error flag first, then the SHA256HexString digest of
 * Data against Checksum, then the data type, and only then the JSON decoding. Every failure,
 * whether reported by the server, raised by Refit or found in the JSON, leaves as a
 * CocktailWebserviceException, and the methods share no state with one another.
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
    /// Accès API TarifArticle.
    /// </summary>
    public class TarifArticleApiManager
    {
        /// <summary>
        /// Récupère l'ensemble des TarifArticle du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<TarifArticleDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Remains null if any check below throws; it is assigned only in the "json" branch.
            List<TarifArticleDTO> items = null;
            // Building the proxy over the instance's HttpClient ties this call to that client's
            // configuration and lifetime; the proxy itself is local to the call.
            ITarifArticleApi itarifArticleApi = RestService.For<ITarifArticleApi>(cocktailWebservice.HttpClient);
            // Kept outside the try block so that the ApiException handler can fill it from the
            // error body.
            ReceiveMessageDTO rdM;
            try
            {
                // timestampTfr defaults to null and is forwarded untouched; the awaited task
                // completes off the caller's context because of ConfigureAwait(false).
                rdM = await itarifArticleApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                // The Erreur flag is checked before the checksum, so a failed reply is reported by
                // its own message even if its Data is empty.
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                // The digest is computed on the unparsed Data string; any change to that text
                // between server and client makes the comparison below fail.
                string checksum = rdM.Data.SHA256HexString();
                // Case is ignored in the comparison, so the server may send the hex digest in
                // upper or lower case.
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    // The data type is compared after lowering, so "JSON" and "Json" are accepted
                    // as well; any other type is refused.
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // Data must be a JSON array of TarifArticleDTO; a JSON syntax error is
                        // turned into CocktailWebserviceException by the handler below.
                        items = JsonConvert.DeserializeObject<List<TarifArticleDTO>>(rdM.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                }
                else
                {
                    // Both the computed and the received digest go into the message for diagnosis.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + rdM.Checksum);
                }
            }
            catch (ApiException exApi)
            {
                // On a non-success status, Refit's exception still holds the response body, which
                // is read back as a ReceiveMessageDTO envelope.
                rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                // No readable envelope means there is no server message, so Refit's own text is
                // used instead.
                if (rdM == null)
                {
                    throw new CocktailWebserviceException(exApi.Message);
                }
                // The server's HTTP error code and message are passed on together.
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                // Wraps a JSON syntax error with the reader's message, so callers see a single
                // exception type.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            // Only reached after every check has passed.
            return items;
        }

        /// <summary>
        /// Récupère les TarifArticle supprimés du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            ITarifArticleApi itarifArticleApi = RestService.For<ITarifArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                rdM = await itarifArticleApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // Deleted entries are decoded as untyped objects, so the caller has to
                        // read their fields itself.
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
        /// Récupère un TarifArticle.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="codeTarifArticle">Code TarifArticle.</param>
        /// <returns>Elément.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<TarifArticleDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeTarifArticle)
        {
            TarifArticleDTO item = null;
            ITarifArticleApi itarifArticleApi = RestService.For<ITarifArticleApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                // codeTarifArticle goes to the API unchanged; no validation is done on this side.
                rdM = await itarifArticleApi.ReadOne(cocktailWebservice.CancellationToken, codeTarifArticle).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // A single object is expected here, not an array as in the other two
                        // methods.
                        item = JsonConvert.DeserializeObject<TarifArticleDTO>(rdM.Data);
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
