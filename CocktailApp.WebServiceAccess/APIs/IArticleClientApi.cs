/*
 * Refit HTTP client contract for the articleclient resource; each method issues a GET and returns
 * the server's reply wrapped in a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IArticleClientApi
    {
        /// <summary>
        /// When timestampTfr is null, Refit leaves the tmsact query parameter off the URL.
        /// </summary>
        [Get("/articleclient")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articleclient/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articleclient/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticleClient);
    }
}
