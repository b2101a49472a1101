/*
 * Builds the contact screen's model from the shared app environment. It wraps the current client
 * when one is set, loads the user's company from the profile database by its company code, and
 * exposes both as notifying properties for binding.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModelWrappers;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    // Contact (support) : les interlocuteurs que portent la fiche du client (représentant, télévendeuse, origine) et celle de la société.
    public class ContactViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private ClientViewModelWrapper _Client;
        private ISociete _Societe;

        public ContactViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "CONTACT";

            // Client stays null when no client is chosen, so bindings on Client must cope with
            // null.
            if (AppEnvironment.Instance.Client != null)
            {
                Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);
            }
            // Runs whether or not a client is set, but it needs a current user, since the company
            // code is read from AppEnvironment.Instance.Utilisateur.
            Societe = SocieteBusinessModel.GetByCodeSociete(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Utilisateur.CodeSociete);
        }

        public ClientViewModelWrapper Client
        {
            get => _Client;
            set
            {
                _Client = value;
                RaisePropertyChanged("Client");
            }
        }

        public ISociete Societe
        {
            get => _Societe;
            set
            {
                _Societe = value;
                RaisePropertyChanged("Societe");
            }
        }
    }
}
