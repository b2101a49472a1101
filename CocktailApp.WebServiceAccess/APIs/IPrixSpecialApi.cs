/*
 * Refit-generated client contract for prixspecial reads; all of them are asynchronous GETs
 * answered with a ReceiveMessageDTO and can be cancelled.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IPrixSpecialApi
    {
        /// <summary>
        /// A non-null timestampTfr is sent as the tmsact query parameter; null sends plain
        /// /prixspecial.
        /// </summary>
        [Get("/prixspecial")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/prixspecial/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/prixspecial/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codePrixSpecial);
    }
}
