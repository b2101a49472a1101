using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.ViewModelWrappers
{
    // Un client tel qu'affiché (liste des clients) : toutes les colonnes de IClient.
    public class ClientViewModelWrapper : ClientEntity
    {
        /// <summary>
        /// Adds no members; everything comes from the ClientEntity base constructor.
        /// </summary>
        public ClientViewModelWrapper(IClient client) : base(client)
        {
        }
    }
}
