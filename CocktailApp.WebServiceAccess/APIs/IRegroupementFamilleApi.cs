/*
 * Async Refit reads of regroupementfamille records, where each call is a GET that can be cancelled
 * and returns a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IRegroupementFamilleApi
    {
        /// <summary>
        /// An omitted timestamp means no tmsact parameter is sent at all, and the request is plain
        /// /regroupementfamille.
        /// </summary>
        [Get("/regroupementfamille")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/regroupementfamille/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/regroupementfamille/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeRegroupementFamille);
    }
}
