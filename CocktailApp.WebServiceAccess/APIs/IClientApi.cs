/*
 * GET-only Refit client for /client, its deleted list and single clients, with each answer
 * deserialised into a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IClientApi
    {
        /// <summary>
        /// Leaving timestampTfr null drops the tmsact parameter from the query string.
        /// </summary>
        [Get("/client")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/client/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/client/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeClient);
    }
}
