/*
 * Refit interface for regroupementarticle covering the list, the deleted list and lookup by
 * integer code, with every reply deserialised into a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IRegroupementArticleApi
    {
        [Get("/regroupementarticle")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/regroupementarticle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// The parameter is named code, but AliasAs binds it to {id}, so the URL depends only on
        /// the alias.
        /// </summary>
        [Get("/regroupementarticle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int code);
    }
}
