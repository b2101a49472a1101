/*
 * Refit client with a single parameterless GET to /auth, whose reply comes back as a
 * ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IAuthApi
    {
        [Get("/auth")]
        Task<ReceiveMessageDTO> Login(CancellationToken cancellationToken);
    }
}
