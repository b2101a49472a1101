/*
 * Lists the profiles saved in the master database as a pager with the most recent login first, and
 * opens one after a password check or as the demo profile. Load rebuilds the list and resets the
 * position and the typed password. It runs at construction and again whenever the shared view
 * stack comes back to this view. OuvrirProfil records the login time, then prepares the profile
 * environment in a fixed order before pushing HomeView. Deleting a profile removes its row and its
 * folder, clears the current user if it was that one, and reloads the list.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Models;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class ProfilViewModel : StackViewModel
    {
        #region Fields

        private readonly INavigation _navigation;
        private ObservableCollection<UtilisateurViewModelWrapper> _Utilisateurs;
        private int _Position;
        private string _PasswordChoosen;

        #endregion

        #region Constructers

        public ProfilViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "PROFILS";
            Version = AppVersion.Current.Version;
            Build = AppVersion.Current.Build;

            // BackView raises GoingBackToViewEvent on the view model of the view it reveals, so
            // coming back here reloads the list. A profile added or deleted further up the stack
            // then shows without rebuilding this view.
            GoingBackToViewEvent += (sender, e) => Load();
            Load();
        }

        #endregion

        #region Methods

        // Les profils enregistrés sur le téléphone, le dernier connecté en premier.
        private void Load()
        {
            // Runs before the read below, so GetAll has a master database to query even on a first
            // launch.
            AppEnvironment.Instance.CreateMasterDatabase();
            Utilisateurs = new ObservableCollection<UtilisateurViewModelWrapper>(UtilisateurBusinessModel.GetAll(AppEnvironment.Instance.GetMasterDatabaseFile())
                .OrderByDescending(item => item.DernierLogin)
                .Select(item => new UtilisateurViewModelWrapper(item)));
            // Set after Utilisateurs because the Utilisateurs setter does not raise the two
            // visibility properties, while this setter does. They are then recomputed against the
            // new count, and the pager restarts on the most recent profile even after a deletion
            // shortened the list.
            Position = 0;
            PasswordChoosen = "";
        }

        // Ouvre le profil : utilisateur, paramètres et client de l'environnement, chiffrage, thème, puis la vue d'arrivée.
        public void OuvrirProfil(IUtilisateur utilisateur)
        {
            // Zero-padded, most-significant-first fields make a plain string comparison follow
            // time order. For example, hour "09" sorts before "10", and this is what
            // OrderByDescending in Load relies on.
            utilisateur.DernierLogin = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // The new login time is stored in the master database first. The current user is then
            // a fresh entity built from the same profile.
            UtilisateurBusinessModel.Update(AppEnvironment.Instance.GetMasterDatabaseFile(), new UtilisateurEntity(utilisateur));
            AppEnvironment.Instance.Utilisateur = new UtilisateurEntity(utilisateur);
            AppEnvironment.Instance.CreateProfileDatabase();
            // Demo data is generated only for a demo profile, and only after its profile database
            // has been created.
            if (utilisateur.ModeDemo)
                AppEnvironment.Instance.GenerateDemoDatabase();

            AppEnvironment.Instance.LoadParametre();
            AppEnvironment.Instance.LoadClient();
            // The Chiffrage calls read the Parametre, Client and Utilisateur that AppEnvironment
            // has just loaded, so they must stay after LoadParametre and LoadClient.
            Chiffrage.Instance.LoadParametre(AppEnvironment.Instance.Parametre, true);
            Chiffrage.Instance.LoadClient(AppEnvironment.Instance.Client, true);
            Chiffrage.Instance.LoadUtilisateur(AppEnvironment.Instance.Utilisateur, true);
            (Application.Current as App)?.ChargerTheme();
            Services.BackgroundTaskService.IsEnabled = true; // MainActivity les coupe le temps de démarrer : un profil ouvert les remet

            // HomeView is pushed on top of this view, which stays underneath on the shared stack.
            GoToSpecificView(new HomeView());
        }

        #endregion

        #region Properties

        public string Version { get; }

        public string Build { get; }

        public ObservableCollection<UtilisateurViewModelWrapper> Utilisateurs
        {
            get => _Utilisateurs;
            set
            {
                _Utilisateurs = value;
                RaisePropertyChanged("Utilisateurs");
                // IsEmpty and IsFull are both computed from Utilisateurs, so replacing the
                // collection must notify them too. They are always opposite.
                RaisePropertyChanged("IsEmpty");
                RaisePropertyChanged("IsFull");
            }
        }

        public bool IsEmpty => !Utilisateurs.Any();

        public bool IsFull => Utilisateurs.Any();

        public int Position
        {
            get => _Position;
            set
            {
                _Position = value;
                RaisePropertyChanged("Position");
                RaisePropertyChanged("ProfilPrecedentIsVisible");
                RaisePropertyChanged("ProfilSuivantIsVisible");
            }
        }

        /// <summary>
        /// With 3 profiles the positions run from 0 to 2. At 0 only "next" shows, at 2 only
        /// "previous" shows, and with a single profile neither shows.
        /// </summary>
        public bool ProfilPrecedentIsVisible => Position > 0;

        /// <summary>
        /// With an empty list, Count - 1 is -1 and Position is 0, so "next" is hidden as well.
        /// </summary>
        public bool ProfilSuivantIsVisible => Position < Utilisateurs.Count - 1;

        public string PasswordChoosen
        {
            get => _PasswordChoosen;
            set
            {
                _PasswordChoosen = value;
                RaisePropertyChanged("PasswordChoosen");
            }
        }

        private ICommand _ProfilPrecedentCommand;
        public ICommand ProfilPrecedentCommand
        {
            get
            {
                // Each command is created on first read and then cached in its field. The same
                // instance is returned to every binding.
                _ProfilPrecedentCommand = _ProfilPrecedentCommand ?? new RelayCommand(param => Position--);
                return _ProfilPrecedentCommand;
            }
        }

        private ICommand _ProfilSuivantCommand;
        public ICommand ProfilSuivantCommand
        {
            get
            {
                _ProfilSuivantCommand = _ProfilSuivantCommand ?? new RelayCommand(param => Position++);
                return _ProfilSuivantCommand;
            }
        }

        private ICommand _AjouterProfilCommand;
        public ICommand AjouterProfilCommand
        {
            get
            {
                // A new profile starts from scanning the server code. ScanServerInfoView is pushed
                // on the shared stack above this view.
                _AjouterProfilCommand = _AjouterProfilCommand ?? new RelayCommand(param => GoToSpecificView(new ScanServerInfoView()));
                return _AjouterProfilCommand;
            }
        }

        private ICommand _DemoCommand;
        public ICommand DemoCommand
        {
            get
            {
                _DemoCommand = _DemoCommand ?? new RelayCommand(DoDemoCommand);
                return _DemoCommand;
            }
        }
        /// <summary>
        /// The demo user is created in the master database and then read back with GetModeDemo. It
        /// opens directly, without the password step.
        /// </summary>
        private void DoDemoCommand(object param)
        {
            AppEnvironment.Instance.CreateUtilisateurDemo();
            OuvrirProfil(UtilisateurBusinessModel.GetModeDemo(AppEnvironment.Instance.GetMasterDatabaseFile()));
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
        /// <summary>
        /// param is the wrapper of the profile being shown. On a mismatch an alert is shown and the
        /// typed text is kept; on a match the field is cleared before the profile opens.
        /// </summary>
        private async void DoPasswordCompletedCommand(object param)
        {
            var utilisateur = (UtilisateurViewModelWrapper)param;
            if (PasswordChoosen != utilisateur.Password)
            {
                await Application.Current.MainPage.DisplayAlert("Profil", "Mot de passe incorrect", "OK");
                return;
            }
            PasswordChoosen = "";
            OuvrirProfil(utilisateur);
        }

        private ICommand _PoubelleCommand;
        public ICommand PoubelleCommand
        {
            get
            {
                _PoubelleCommand = _PoubelleCommand ?? new RelayCommand(DoPoubelleCommand);
                return _PoubelleCommand;
            }
        }
        /// <summary>
        /// Nothing is deleted unless the user answers "Oui" to the confirmation.
        /// </summary>
        private async void DoPoubelleCommand(object param)
        {
            var utilisateur = (UtilisateurViewModelWrapper)param;
            if (!await Application.Current.MainPage.DisplayAlert("Profil", "Voulez-vous vraiment supprimer le profil " + utilisateur.Email + " ?", "Oui", "Non"))
                return;

            UtilisateurBusinessModel.Delete(AppEnvironment.Instance.GetMasterDatabaseFile(), utilisateur.Code);
            // A separate AppEnvironment carrying the deleted user is used so that
            // DropProfileFolder targets that profile's folder rather than the current instance's.
            new AppEnvironment { Utilisateur = utilisateur }.DropProfileFolder();
            // The ?. covers the case where no profile is open yet.
            if (AppEnvironment.Instance.Utilisateur?.Code == utilisateur.Code)
                AppEnvironment.Instance.Utilisateur = null;
            // Load resets Position to 0, so the pager stays in range after the list shrinks.
            Load();
        }

        #endregion
    }
}
