/*
 * Refit GET contract for miseenavant covering the full list, the deleted list and a single record,
 * each returned as a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IMiseEnAvantApi
    {
        [Get("/miseenavant")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// This is a literal path segment rather than a value, so it cannot collide with ReadOne's
        /// integer {id}.
        /// </summary>
        [Get("/miseenavant/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/miseenavant/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeMiseEnAvant);
    }
}
