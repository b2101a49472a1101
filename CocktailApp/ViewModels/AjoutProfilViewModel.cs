/*
 * Drives the add-profile screen for a server described by an IServerInfo. Completing the password
 * field signs in with the entered email and password, saves the new profile, and runs its first
 * full synchronisation. The connect button's state is recomputed from the two fields and an
 * in-progress flag whenever the user wrapper changes. After the first sync, the view stack is
 * unwound to the profile list, which opens the new profile.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using System;
using System.Threading;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class AjoutProfilViewModel : StackViewModel
    {
        #region Fields

        private readonly INavigation _navigation;
        private UtilisateurViewModelWrapper _Utilisateur;
        private bool _ConnexionEnCours;

        #endregion

        #region Constructers

        /// <summary>
        /// Seeds the user with the chosen server's connection values and marks it as a first
        /// connection. The back label takes the ViewTitle of GetLast(), or null when that returns
        /// nothing.
        /// </summary>
        public AjoutProfilViewModel(INavigation navigation, IServerInfo serverInfo)
        {
            _navigation = navigation;
            ViewTitle = "AJOUTER PROFIL";
            PagePrecedenteText = GetLast()?.ViewTitle;

            Utilisateur = new UtilisateurViewModelWrapper()
            {
                ServerHost = serverInfo.ServerHost,
                ServerPort = serverInfo.ServerPort,
                ServerProtocol = serverInfo.ServerProtocol,
                ServerUri = serverInfo.ServerUri,
                CodeSociete = serverInfo.CodeSociete,
                ServerName = serverInfo.ServerName,
                PremiereConnexion = true
            };
            // Any property change on the user, such as typing in a field, re-evaluates
            // BoutonConnexionEnabled. The handler is attached only to this first instance, so a
            // different Utilisateur assigned later is not watched.
            Utilisateur.PropertyChanged += (sender, e) => RaisePropertyChanged("BoutonConnexionEnabled");
        }

        #endregion

        #region Properties

        public string PagePrecedenteText { get; }

        public UtilisateurViewModelWrapper Utilisateur
        {
            get => _Utilisateur;
            set
            {
                _Utilisateur = value;
                RaisePropertyChanged("Utilisateur");
            }
        }

        /// <summary>
        /// True only with both fields non-empty and no sign-in running; for example, a filled email
        /// with an empty password gives false.
        /// </summary>
        public bool BoutonConnexionEnabled => !_ConnexionEnCours && !string.IsNullOrEmpty(Utilisateur.Email) && !string.IsNullOrEmpty(Utilisateur.Password);

        private ICommand _PagePrecedenteCommand;
        public ICommand PagePrecedenteCommand
        {
            get
            {
                _PagePrecedenteCommand = _PagePrecedenteCommand ?? new RelayCommand(param => BackView());
                return _PagePrecedenteCommand;
            }
        }

        private ICommand _EmailCompletedCommand;
        public ICommand EmailCompletedCommand
        {
            get
            {
                _EmailCompletedCommand = _EmailCompletedCommand ?? new RelayCommand(DoEmailCompletedCommand);
                return _EmailCompletedCommand;
            }
        }
        private void DoEmailCompletedCommand(object param)
        {
            // The parameter must be a RoundedEntry; any other type throws InvalidCastException,
            // and null throws NullReferenceException on Focus.
            var entry = (RoundedEntry)param;
            entry.Focus();
        }

        private ICommand _PasswordCompletedCommand;
        public ICommand PasswordCompletedCommand
        {
            get
            {
                _PasswordCompletedCommand = _PasswordCompletedCommand ?? new RelayCommand(DoPasswordCompletedCommand);
                return _PasswordCompletedCommand;
            }
        }

        // Connexion au serveur, enregistrement du profil, première synchronisation, puis ouverture du profil.
        private async void DoPasswordCompletedCommand(object param)
        {
            // The command does not go through the button, so the same rule is checked again here.
            if (!BoutonConnexionEnabled)
                return;

            // Set before the first await so the button disables at once and a repeated completion
            // stops at the guard above.
            _ConnexionEnCours = true;
            RaisePropertyChanged("BoutonConnexionEnabled");

            var synchroService = new SynchroService(AppEnvironment.Instance);
            try
            {
                // The empty password means the entered Utilisateur.Password is used. On success,
                // the server's rights and device id are already copied onto Utilisateur before it
                // is turned into the entity below.
                await synchroService.Authentification(Utilisateur, CancellationToken.None, "", true);
            }
            catch (Exception e)
            {
                // Any failure is shown with its message and the button is enabled again; nothing
                // has been saved at this point.
                await Application.Current.MainPage.DisplayAlert("Connexion", e.Message, "OK");
                _ConnexionEnCours = false;
                RaisePropertyChanged("BoutonConnexionEnabled");
                return;
            }

            // The user row goes into the master database created first, and the entity becomes the
            // current user before its profile database is created.
            AppEnvironment.Instance.CreateMasterDatabase();
            // Stored as text in the same format as the other stored dates.
            Utilisateur.DernierLogin = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            var utilisateur = new UtilisateurEntity(Utilisateur);
            UtilisateurBusinessModel.Insert(AppEnvironment.Instance.GetMasterDatabaseFile(), utilisateur);
            AppEnvironment.Instance.Utilisateur = utilisateur;
            AppEnvironment.Instance.CreateProfileDatabase();

            MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "STARTED");
            // The first sync requests every transfer kind at once by combining the flag values.
            // Each progress report is relayed as a PROGRESS message to whatever listens.
            await synchroService.StartSynchro(CancellationToken.None, TransfertTypeEnum.Societe | TransfertTypeEnum.Article | TransfertTypeEnum.Tarif | TransfertTypeEnum.Client | TransfertTypeEnum.Image | TransfertTypeEnum.Commande, new Progress<ProgressionSynchro>(item =>
            {
                MessagingCenter.Send(new SynchronisationMessage(), "PROGRESS", item);
            }), true);
            // Sent only after the synchronisation await completes without throwing.
            MessagingCenter.Send<SynchronisationMessage>(new SynchronisationMessage(), "FINISHED");

            // Retour aux profils, qui ouvrent le nouveau.
            while (!(GetLast() is ProfilViewModel) && BackView())
            {
            }
            (GetLast() as ProfilViewModel)?.OuvrirProfil(utilisateur);
        }

        #endregion
    }
}
