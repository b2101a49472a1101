/*
 * Contract that Refit implements to fetch exceptionremise data: the full list, the deleted list,
 * or one record by integer code.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IExceptionRemiseApi
    {
        [Get("/exceptionremise")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// tmsact is optional here too; a null timestamp sends /exceptionremise/deleted with no
        /// query string.
        /// </summary>
        [Get("/exceptionremise/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/exceptionremise/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeExceptionRemise);
    }
}
