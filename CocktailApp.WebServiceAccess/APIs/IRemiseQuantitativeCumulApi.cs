/*
 * Refit interface for remisequantitativecumul with three GET calls, for the full list, deleted
 * entries and one entry, all yielding ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IRemiseQuantitativeCumulApi
    {
        /// <summary>
        /// A null timestampTfr leaves the tmsact query parameter out, so the request is plain
        /// /remisequantitativecumul.
        /// </summary>
        [Get("/remisequantitativecumul")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/remisequantitativecumul/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/remisequantitativecumul/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeRemiseQuantitativeCumul);
    }
}
