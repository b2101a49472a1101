/*
 * Reads articlesuggere records over HTTP through a Refit-generated client; the cancellation token
 * is passed to the request and is not sent to the server.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IArticleSuggereApi
    {
        [Get("/articlesuggere")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// The literal deleted segment is a separate path from {id}, which only ever receives an
        /// int.
        /// </summary>
        [Get("/articlesuggere/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articlesuggere/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticleSuggere);
    }
}
