/*
 * Refit HTTP contract for categorieprofessionnelle data: every method is a GET, takes a
 * cancellation token first and yields a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface ICategorieProfessionnelleApi
    {
        [Get("/categorieprofessionnelle")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/categorieprofessionnelle/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// The int codeCategorieProfessionnelle fills {id} in the path, so 7 becomes
        /// /categorieprofessionnelle/7.
        /// </summary>
        [Get("/categorieprofessionnelle/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeCategorieProfessionnelle);
    }
}
