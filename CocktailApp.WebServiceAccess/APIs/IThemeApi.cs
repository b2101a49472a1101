/*
 * Declares a Refit HTTP client for the /theme endpoints, shaped like the other read APIs: full
 * list, deleted list and one item, each answered with a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IThemeApi
    {
        #region Methods

        [Get("/theme")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/theme/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// codeTheme fills the {id} path segment.
        /// </summary>
        [Get("/theme/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeTheme);

        #endregion
    }
}
