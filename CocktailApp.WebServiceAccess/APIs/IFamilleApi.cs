/*
 * Refit contract for /famille with three GETs, all returning ReceiveMessageDTO and accepting a
 * cancellation token.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IFamilleApi
    {
        /// <summary>
        /// A non-null timestampTfr is appended to the URL as the tmsact query parameter; null
        /// leaves the query string empty.
        /// </summary>
        [Get("/famille")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/famille/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/famille/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeFamille);
    }
}
