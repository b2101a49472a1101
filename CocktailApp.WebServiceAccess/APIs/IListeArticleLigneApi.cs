/*
 * Refit interface that reads listearticleligne data over HTTP GET: all records, deleted records,
 * or one record by integer code.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IListeArticleLigneApi
    {
        /// <summary>
        /// Passing null for timestampTfr produces a bare /listearticleligne request with no query
        /// string.
        /// </summary>
        [Get("/listearticleligne")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/listearticleligne/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/listearticleligne/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeListeArticleLigne);
    }
}
