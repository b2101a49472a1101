/*
 * Refit contract for the articlezone endpoints; the response to every call is deserialised into a
 * ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IArticleZoneApi
    {
        /// <summary>
        /// A non-null timestamp goes out as the tmsact query value; with null the request is plain
        /// /articlezone.
        /// </summary>
        [Get("/articlezone")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articlezone/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/articlezone/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticleZone);
    }
}
