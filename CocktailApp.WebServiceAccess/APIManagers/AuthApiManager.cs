/*
 * Requests an AuthDTO from the login endpoint, using only the cancellation token and the
 * HttpClient of the given CocktailWebservice. The reply goes through the same envelope checks as
 * the other managers: the error flag, the hash comparison, then deserialization chosen by
 * DataType.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using Newtonsoft.Json;
using Refit;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    public static class AuthApiManager
    {
        public static async Task<AuthDTO> Login(CocktailWebservice cocktailWebservice)
        {
            AuthDTO item = null;
            ReceiveMessageDTO result;

            try
            {
                var authApi = RestService.For<IAuthApi>(cocktailWebservice.HttpClient);

                // No arguments beyond the cancellation token are sent, so the request is shaped
                // entirely by the IAuthApi definition and the shared HttpClient.
                result = await authApi.Login(cocktailWebservice.CancellationToken);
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
                            item = JsonConvert.DeserializeObject<AuthDTO>(result.Data);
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
                // A rejected login arrives as ApiException. When its body parses, it becomes a
                // CocktailWebserviceException carrying the server's ErreurHTTP and ErreurMessage.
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

            // item is null only when Data is the JSON literal null; the handled failure paths
            // throw instead of returning.
            return item;
        }
    }

}
