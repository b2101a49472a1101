/*
 * Posts a SendMessageDTO to /commande/new as the request body and returns the server's reply as a
 * ReceiveMessageDTO.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface ICommandeApi
    {
        [Post("/commande/new")]
        Task<ReceiveMessageDTO> Send(CancellationToken cancellationToken, [Body] SendMessageDTO sendMessage);
    }
}
