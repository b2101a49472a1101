/*
 * Reads marchearticle data through Refit, passing the cancellation token on to the underlying HTTP
 * request, and returns each reply as a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IMarcheArticleApi
    {
        /// <summary>
        /// tmsact is optional; only a non-null timestampTfr adds it to the query string.
        /// </summary>
        [Get("/marchearticle")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/marchearticle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/marchearticle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeMarcheArticle);
    }
}
