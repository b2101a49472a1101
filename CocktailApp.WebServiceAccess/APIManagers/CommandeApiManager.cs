/*
 * Sends a batch of orders to the web service and returns the per-order integration results. The
 * list is serialized to compact JSON without null members and hashed, then wrapped in a
 * SendMessageDTO posted through ICommandeApi. The reply's DataType decides the outcome: json
 * replies are read from their integrationsList property, a string reply becomes a
 * CommandeIntegrationException, and anything else is rejected. Refit HTTP errors and malformed
 * JSON are rethrown as CocktailWebserviceException.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Model.Exceptions;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    public static class CommandeApiManager
    {
        public static async Task<List<CommandeIntegrationDTO>> SendAll(CocktailWebservice cocktailWebservice, List<CommandeDTO> commandes)
        {
            List<CommandeIntegrationDTO> items = null;
            ReceiveMessageDTO result;

            try
            {
                var commandeApi = RestService.For<ICommandeApi>(cocktailWebservice.HttpClient);

                var sendMessage = new SendMessageDTO();
                // Null properties are omitted from the payload rather than written as null; a null
                // commandes list itself serializes as the JSON literal null.
                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                };

                sendMessage.Data = JsonConvert.SerializeObject(commandes, Formatting.None, jsonSerializerSettings);
                sendMessage.DataType = "json";
                // Computed after Data is final, because the hash covers that exact string;
                // changing Data after this line would make the checksum disagree.
                sendMessage.Checksum = HashUtil.SHA256HexString(sendMessage.Data);

                result = await commandeApi.Send(cocktailWebservice.CancellationToken, sendMessage);
                if (result.Erreur)
                {
                    throw new CocktailWebserviceException(result.ErreurMessage);
                }

                // Matched case-insensitively, so "JSON" and "json" take the same branch.
                switch (result.DataType.ToLower())
                {
                    case "json":
                        // Data must be a JSON object whose integrationsList property holds the
                        // array of integration results; a malformed object raises
                        // JsonReaderException, which is handled below.
                        items = JObject.Parse(result.Data)["integrationsList"].ToObject<List<CommandeIntegrationDTO>>();
                        break;
                    case "string":
                        // The Data text becomes the exception message. This type is not caught
                        // here, so the caller receives it distinct from
                        // CocktailWebserviceException.
                        throw new CommandeIntegrationException(result.Data);
                    default:
                        throw new CocktailWebserviceException("Type données non implémenté : " + result.DataType);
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
    }

}
