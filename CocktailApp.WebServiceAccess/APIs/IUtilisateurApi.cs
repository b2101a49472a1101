/*
 * Declares a Refit HTTP client whose one call posts a SendMessageDTO body to
 * /utilisateur/changepassword and returns the server's ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IUtilisateurApi
    {
        #region Methods

        [Post("/utilisateur/changepassword")]
        Task<ReceiveMessageDTO> ChangePassword(CancellationToken cancellationToken, [Body] SendMessageDTO sendMessage);

        #endregion
    }
}
