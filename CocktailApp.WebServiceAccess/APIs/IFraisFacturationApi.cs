/*
 * Declares the fraisfacturation reads that Refit turns into HTTP GETs against the configured base
 * address, each one returning a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IFraisFacturationApi
    {
        [Get("/fraisfacturation")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// Uses its own /deleted path; the timestamp is handled as in ReadAll and is omitted when
        /// null.
        /// </summary>
        [Get("/fraisfacturation/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/fraisfacturation/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeFraisFacturation);
    }
}
