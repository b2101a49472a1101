/*
 * Reads tariff records from the web service and turns each reply envelope into typed objects, or
 * into a CocktailWebserviceException when anything goes wrong. All three static methods follow the
 * same path. Each builds a Refit client for ITarifApi over the HttpClient of the
 * CocktailWebservice instance and awaits the call with that instance's CancellationToken. It then
 * rejects a reply flagged Erreur, compares a hash of the Data string with the Checksum the server
 * sent, and deserializes Data as JSON. No state is kept between calls, so the methods can be
 * called in any order. Refit failures and malformed JSON are rewrapped, so callers only need to
 * catch CocktailWebserviceException.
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
    /// Accès API Tarif.
    /// </summary>
    public class TarifApiManager
    {
        /// <summary>
        /// Récupère l'ensemble des Tarif du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<TarifDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            // Stays null unless every check below passes; a Data string holding the JSON literal
            // null also leaves it null.
            List<TarifDTO> items = null;
            // A new Refit proxy is built on every call, and whatever base address and default
            // headers that shared HttpClient carries apply to this request.
            ITarifApi itarifApi = RestService.For<ITarifApi>(cocktailWebservice.HttpClient);
            // Declared outside the try so the ApiException handler can reuse the same variable for
            // the error body.
            ReceiveMessageDTO rdM;
            try
            {
                // ConfigureAwait(false) lets the rest of the method resume without the caller's
                // synchronization context; cancelling the instance's token aborts the request.
                rdM = await itarifApi.ReadAll(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                // A reply the server itself marks as failed is reported with its message; the
                // catch clauses below do not handle CocktailWebserviceException, so it reaches the
                // caller unchanged.
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                // The hash is taken over the raw Data text exactly as received, before any
                // parsing, so it only matches if the server hashed the same string.
                string checksum = rdM.Data.SHA256HexString();
                // Both sides are lowered, so a digest sent as "AB12..." matches "ab12..." computed
                // here; Checksum must be non-null because ToLower is called on it.
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    // Only the "json" data type, in any casing, is decoded; any other value ends
                    // in the not-implemented error below, and DataType must be non-null.
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // Data must hold a JSON array here; malformed text raises
                        // JsonReaderException, which the handler below translates.
                        items = JsonConvert.DeserializeObject<List<TarifDTO>>(rdM.Data);
                    }
                    else
                    {
                        throw new CocktailWebserviceException("Type données non implémenté : " + rdM.DataType);
                    }
                }
                else
                {
                    // The message carries both digests, so a mismatch can be diagnosed from the
                    // message alone.
                    throw new CocktailWebserviceException("Contrôle de données incorrect : " + checksum + " <> " + rdM.Checksum);
                }
            }
            catch (ApiException exApi)
            {
                // Refit raises ApiException for a non-success HTTP status; the body is read back
                // as the same envelope because the server may explain the error there.
                rdM = await exApi.GetContentAsAsync<ReceiveMessageDTO>().ConfigureAwait(false);
                // When the body yields no envelope, only Refit's own message is left to report.
                if (rdM == null)
                {
                    throw new CocktailWebserviceException(exApi.Message);
                }
                // Keeps the HTTP error code the server put in the envelope together with its
                // message.
                throw new CocktailWebserviceException(rdM.ErreurHTTP, rdM.ErreurMessage);
            }
            catch (JsonReaderException exJson)
            {
                // A JSON syntax error becomes the service's exception type, so the caller deals
                // with a single kind of failure.
                throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + exJson.Message);
            }
            // Reached only on the success path, after the error flag, the checksum and the data
            // type have all been checked.
            return items;
        }

        /// <summary>
        /// Récupère les Tarif supprimés du magasin.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
        {
            List<object> items = null;
            ITarifApi itarifApi = RestService.For<ITarifApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                rdM = await itarifApi.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // The target type is object, so each element stays in Newtonsoft's untyped
                        // form, for example a JObject for a JSON object or a long for a JSON
                        // integer.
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
        /// Récupère un Tarif.
        /// </summary>
        /// <param name="cocktailWebservice">Instance Webservice.</param>
        /// <param name="codeTarif">Code Tarif.</param>
        /// <returns>Elément.</returns>
        /// <exception cref="CocktailWebserviceException">Exception en cas d'erreur.</exception>
        public async static Task<TarifDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeTarif)
        {
            TarifDTO item = null;
            ITarifApi itarifApi = RestService.For<ITarifApi>(cocktailWebservice.HttpClient);
            ReceiveMessageDTO rdM;
            try
            {
                // codeTarif is passed through to the API as is; no range or sign check is made
                // here.
                rdM = await itarifApi.ReadOne(cocktailWebservice.CancellationToken, codeTarif).ConfigureAwait(false);
                if (rdM.Erreur)
                {
                    throw new CocktailWebserviceException(rdM.ErreurMessage);
                }
                string checksum = rdM.Data.SHA256HexString();
                if (checksum.ToLower().Equals(rdM.Checksum.ToLower()))
                {
                    if (rdM.DataType.ToLower().Equals("json"))
                    {
                        // Here Data must hold a single JSON object rather than an array.
                        item = JsonConvert.DeserializeObject<TarifDTO>(rdM.Data);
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
