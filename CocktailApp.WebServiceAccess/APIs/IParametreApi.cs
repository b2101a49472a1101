/*
 * Refit client for /parametre with two GETs that return ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IParametreApi
    {
        /// <summary>
        /// ReadAll takes no timestamp, so it always sends /parametre with no query string.
        /// </summary>
        [Get("/parametre")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken);

        [Get("/parametre/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeParametre);
    }
}
