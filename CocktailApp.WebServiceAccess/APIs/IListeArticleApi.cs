/*
 * Async HTTP reads of listearticle records through a Refit-generated client, covering the list,
 * the deleted list or one record, all returned as ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IListeArticleApi
    {
        [Get("/listearticle")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// Sends the same optional tmsact query as ReadAll, but to the fixed /listearticle/deleted
        /// path.
        /// </summary>
        [Get("/listearticle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/listearticle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeListeArticle);
    }
}
