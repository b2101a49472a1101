/*
 * Declares a Refit HTTP client for the /unitearticle endpoints: all records, deleted records, or
 * one by id, each read into a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IUniteArticleApi
    {
        #region Methods

        /// <summary>
        /// timestampTfr travels as the tmsact query parameter; the cancellation token lets the
        /// caller abort the request.
        /// </summary>
        [Get("/unitearticle")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/unitearticle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/unitearticle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int id);

        #endregion
    }
}
