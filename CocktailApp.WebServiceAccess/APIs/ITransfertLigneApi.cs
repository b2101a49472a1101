/*
 * Declares a Refit HTTP client whose single call posts a SendMessageDTO as the request body to
 * /transfertligne and returns a ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface ITransfertLigneApi
    {
        #region Methods

        [Post("/transfertligne")]
        Task<ReceiveMessageDTO> Send(CancellationToken cancellationToken, [Body] SendMessageDTO sendMessage);

        #endregion
    }
}
