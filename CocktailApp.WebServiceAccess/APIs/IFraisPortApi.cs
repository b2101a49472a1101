/*
 * Refit interface for fraisport covering the list, the deleted list and one entry, each resolved
 * asynchronously to a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IFraisPortApi
    {
        [Get("/fraisport")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/fraisport/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// codeFraisPort is formatted into the path, so 5 requests /fraisport/5.
        /// </summary>
        [Get("/fraisport/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeFraisPort);
    }
}
