/*
 * Declares the GET calls against /articlefavori that Refit turns into an HTTP client, and each one
 * answers with a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IArticleFavoriApi
    {
        [Get("/articlefavori")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// Takes the same tmsact query parameter as ReadAll, which is sent only when a timestamp
        /// string is supplied.
        /// </summary>
        [Get("/articlefavori/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articlefavori/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticleFavori);
    }
}
