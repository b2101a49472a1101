/*
 * Builds the account screen from the shared environment. It wraps the current user and, when one
 * is set, the current client, and offers a command that pushes the password-change view. Setting
 * Utilisateur also raises ChangePasswordIsVisible, which shows that command only when the user's
 * AutoriseChangeMotdePasse is "O".
 */
using CocktailApp.Commons;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    // Mon compte : l'utilisateur, sa société (nom et logo), le client courant ; le changement de mot de passe quand l'utilisateur y est autorisé.
    public class MonCompteViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private UtilisateurViewModelWrapper _Utilisateur;
        private ClientViewModelWrapper _Client;

        public MonCompteViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "MON COMPTE";

            // The user is wrapped with no null check, unlike the client, and
            // ChangePasswordIsVisible reads it directly.
            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);
            if (AppEnvironment.Instance.Client != null)
            {
                Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);
            }
        }

        public UtilisateurViewModelWrapper Utilisateur
        {
            get => _Utilisateur;
            set
            {
                _Utilisateur = value;
                RaisePropertyChanged("Utilisateur");
                RaisePropertyChanged("ChangePasswordIsVisible");
            }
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

        /// <summary>
        /// Any value other than exactly "O", such as "o", "N" or an empty string, hides the
        /// password-change button.
        /// </summary>
        public bool ChangePasswordIsVisible => Utilisateur.AutoriseChangeMotdePasse == "O";

        private ICommand _ChangePasswordCommand;
        public ICommand ChangePasswordCommand
        {
            get
            {
                // Built on first read and cached, so bindings always get the same command
                // instance.
                _ChangePasswordCommand = _ChangePasswordCommand ?? new RelayCommand(DoChangePasswordCommand);
                return _ChangePasswordCommand;
            }
        }

        private void DoChangePasswordCommand(object param)
        {
            GoToSpecificView(new ChangePasswordView());
        }
    }
}
