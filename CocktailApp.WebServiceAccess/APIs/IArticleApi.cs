using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    /// <summary>
    /// Interface API Article.
    /// </summary>
    public interface IArticleApi
    {
        /// <summary>
        /// Récupère l'ensemble des Article du magasin.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        [Get("/article")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// Récupère les Article supprimés du magasin.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <param name="timestampTfr">Filtre sur horodatage de transfert.</param>
        /// <returns>Liste d'élements.</returns>
        [Get("/article/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// Récupère un Article.
        /// </summary>
        /// <param name="cancellationToken">Cancellation Token.</param>
        /// <param name="codeArticle">Code Article.</param>
        /// <returns>Elément.</returns>
        [Get("/article/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeArticle);
    }
}
