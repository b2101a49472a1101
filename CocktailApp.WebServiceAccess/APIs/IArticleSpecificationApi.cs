/*
 * Refit interface for /articlespecification with list, deleted-list and single-record reads, each
 * a GET that returns a ReceiveMessageDTO and can be cancelled through the token.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IArticleSpecificationApi
    {
        [Get("/articlespecification")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articlespecification/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// codeArticle is bound to the {id} route segment by its alias, so 42 gives
        /// /articlespecification/42.
        /// </summary>
        [Get("/articlespecification/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticle);
    }
}
