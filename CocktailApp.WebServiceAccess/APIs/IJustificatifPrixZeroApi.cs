/*
 * Refit contract for the justificatifprixzero endpoints; each GET yields a ReceiveMessageDTO and
 * can be cancelled through its token.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IJustificatifPrixZeroApi
    {
        [Get("/justificatifprixzero")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/justificatifprixzero/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// The int id fills {id}, so ReadOne(token, 3) requests /justificatifprixzero/3 relative to
        /// the base address.
        /// </summary>
        [Get("/justificatifprixzero/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int id);
    }
}
