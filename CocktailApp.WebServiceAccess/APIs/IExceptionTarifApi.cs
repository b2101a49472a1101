/*
 * Refit-backed reads of /exceptiontarif; cancelling the token aborts the pending HTTP request and
 * ends the returned task as cancelled.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IExceptionTarifApi
    {
        [Get("/exceptiontarif")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/exceptiontarif/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// For example, ReadOne(token, 12) issues GET /exceptiontarif/12 relative to the client's
        /// base address.
        /// </summary>
        [Get("/exceptiontarif/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeExceptionTarif);
    }
}
