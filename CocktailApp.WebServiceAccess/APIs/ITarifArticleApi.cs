/*
 * Declares a Refit HTTP client for the /tarifarticle endpoints: full list, deleted list and single
 * read, each returning a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface ITarifArticleApi
    {
        #region Methods

        /// <summary>
        /// The optional timestampTfr is sent as the tmsact query parameter.
        /// </summary>
        [Get("/tarifarticle")]       
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/tarifarticle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/tarifarticle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeTarifArticle);

        #endregion
    }
}
