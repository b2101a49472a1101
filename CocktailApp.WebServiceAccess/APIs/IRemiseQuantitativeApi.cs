/*
 * Reads remisequantitative data over HTTP through a Refit-built client; every method returns the
 * server reply as a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IRemiseQuantitativeApi
    {
        [Get("/remisequantitative")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/remisequantitative/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// codeRemiseQuantitative becomes the {id} path segment, so 4 yields /remisequantitative/4.
        /// </summary>
        [Get("/remisequantitative/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeRemiseQuantitative);
    }
}
