/*
 * Hosts the navigation stack's current view and the shared header of the main page. The callback
 * given to InitialiserPile makes each view it receives current, adopts its template, reloads the
 * announcements and refreshes ProfilOuvert. MessagingCenter subscriptions move synchronisation
 * progress, basket counts, template changes and links onto the main thread. The constructor then
 * counts the basket, opens the profile view and follows any link it was given. The header's
 * search, sort and filter commands act only when the current view's binding context is a
 * catalogue.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
using CocktailApp.Models;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    // Modèle de la page principale : affiche la vue du haut de la pile et le bandeau (synchronisation, panier, annonces).
    public class MainViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private CustomContentView _VueCourante;
        private int _TemplateId;
        private bool _SynchronisationEnCours;
        private double _Progression;
        private int _NombreArticlesPanier;
        private object _ListAnnonces;
        private AnnonceViewModelWrapper _PassenceSelectionner;
        private bool _MenuOuvert;

        // Menu déroulant : une entrée par vue du haut (libellé, vue ouverte par GoToSpecificView).
        public Dictionary<string, Func<CustomContentView>> Menu { get; } = new Dictionary<string, Func<CustomContentView>>
        {
            { "PROFILS", () => new ProfilView() },
            { "ACCUEIL", () => new HomeView() },
            { "PROMOTIONS", () => new PromotionsView() },
            { "TRANSFERTS", () => new TransfertView() },
            { "CLIENT", () => { var vue = new ClientView(); ((ClientViewModel)vue.BindingContext).OnSelected += ClientSelectionne; return vue; } },
            { "CATALOGUE", () => new ListeRegroupementsView() },
            { "MON COMPTE", () => new MonCompteView() },
            { "PANIER", () => new CommandeView("PANIER") },
            { "COMMANDES", () => new ListeCommandeView() },
        };

        public MainViewModel(INavigation navigation, string lien)
        {
            _navigation = navigation;

            // TemplateId is taken from the new view, so a LOADTEMPLATE message can override it
            // until the next view comes in.
            InitialiserPile(vue =>
            {
                VueCourante = vue;
                TemplateId = vue.TemplateId;
                ChargerAnnonces();
                RaisePropertyChanged(nameof(ProfilOuvert));
            });

            // Messages can arrive on any thread, so each handler goes through SurInterface before
            // it touches bound properties.
            MessagingCenter.Subscribe<NavigationMessage, int>(this, "LOADTEMPLATE", (sender, templateId) => SurInterface(() => TemplateId = templateId));
            MessagingCenter.Subscribe<NavigationMessage, string>(this, "uriAction", (sender, uri) => SurInterface(() => OuvrirLien(uri)));
            MessagingCenter.Subscribe<PanierMessage>(this, "SETCADDYCOUNTER", sender => SurInterface(CompterPanier));
            MessagingCenter.Subscribe<SynchronisationMessage>(this, "STARTED", sender => SurInterface(() =>
            {
                Progression = 0;
                SynchronisationEnCours = true;
            }));
            // The cast comes before the division, so a percentage of 45 gives 0.45 for the
            // progress bar rather than integer 0.
            MessagingCenter.Subscribe<SynchronisationMessage, ProgressionSynchro>(this, "PROGRESS", (sender, progression) => SurInterface(() => Progression = (double)progression.Pourcentage / 100));
            MessagingCenter.Subscribe<SynchronisationMessage>(this, "FINISHED", sender => SurInterface(() =>
            {
                // Ends the progress display, then reloads the theme; the theme step is skipped
                // when Application.Current is not an App.
                SynchronisationEnCours = false;
                (Application.Current as App)?.ChargerTheme();
            }));
            // The alert service is resolved from the container on each ALERT message.
            MessagingCenter.Subscribe<SynchronisationMessage, string>(this, "ALERT", (sender, message) => SurInterface(() => DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert(message)));

            // The order here decides the stack. The basket counter is set first and ProfilView
            // becomes the first view; if lien is a recognised server link, the add-profile form
            // then goes on top of it.
            CompterPanier();
            GoToSpecificView(new ProfilView());
            OuvrirLien(lien);
        }

        public CustomContentView VueCourante
        {
            get => _VueCourante;
            set
            {
                _VueCourante = value;
                RaisePropertyChanged(nameof(VueCourante));
                RaisePropertyChanged(nameof(IsCatalogue));
            }
        }

        // 2 : bandeau réduit (vues standard) ; 3 : bandeau étendu (glissement vers le bas dans une liste)
        public int TemplateId
        {
            get => _TemplateId;
            set
            {
                _TemplateId = value;
                RaisePropertyChanged(nameof(TemplateId));
                RaisePropertyChanged(nameof(IsEnteteEtendu));
            }
        }

        /// <summary>
        /// Every value other than 2, including 0 before any template is set, counts as the extended
        /// header.
        /// </summary>
        public bool IsEnteteEtendu => TemplateId != 2;

        /// <summary>
        /// Computed, with no field behind it, so the stack callback raises its change by hand.
        /// </summary>
        public bool ProfilOuvert => AppEnvironment.Instance.Utilisateur != null;

        public bool MenuOuvert
        {
            get => _MenuOuvert;
            set
            {
                _MenuOuvert = value;
                RaisePropertyChanged(nameof(MenuOuvert));
            }
        }

        private ICommand _MenuCommand;
        public ICommand MenuCommand
        {
            get
            {
                // Each tap flips the menu between open and closed.
                _MenuCommand = _MenuCommand ?? new RelayCommand(param => MenuOuvert = !MenuOuvert);
                return _MenuCommand;
            }
        }

        // Le compteur du panier, dans le bandeau, ouvre le panier.
        private ICommand _PanierCommand;
        public ICommand PanierCommand
        {
            get
            {
                _PanierCommand = _PanierCommand ?? new RelayCommand(param =>
                {
                    // Ignored while no user profile is open.
                    if (ProfilOuvert)
                        GoToSpecificView(new CommandeView("PANIER"));
                });
                return _PanierCommand;
            }
        }

        private ICommand _EntreeMenuCommand;
        public ICommand EntreeMenuCommand
        {
            get
            {
                // Closes the menu first. param must be one of the Menu factories, and calling it
                // builds a fresh view on every selection.
                _EntreeMenuCommand = _EntreeMenuCommand ?? new RelayCommand(param =>
                {
                    MenuOuvert = false;
                    GoToSpecificView(((Func<CustomContentView>)param)());
                });
                return _EntreeMenuCommand;
            }
        }

        public bool SynchronisationEnCours
        {
            get => _SynchronisationEnCours;
            set
            {
                _SynchronisationEnCours = value;
                RaisePropertyChanged(nameof(SynchronisationEnCours));
            }
        }

        public double Progression
        {
            get => _Progression;
            set
            {
                _Progression = value;
                RaisePropertyChanged(nameof(Progression));
            }
        }

        public int NombreArticlesPanier
        {
            get => _NombreArticlesPanier;
            set
            {
                _NombreArticlesPanier = value;
                RaisePropertyChanged(nameof(NombreArticlesPanier));
            }
        }

        // Recherche, tri et filtre du bandeau : ceux de la liste d'articles affichée.
        public bool IsCatalogue => VueCourante?.BindingContext is CatalogueViewModel;

        /// <summary>
        /// Has no change notification: the view's binding writes it and RechercheCommand reads it.
        /// </summary>
        public string RechercheText { get; set; }

        private ICommand _RechercheCommand;
        /// <summary>
        /// Does nothing when the current view's binding context is not a CatalogueViewModel.
        /// </summary>
        public ICommand RechercheCommand => _RechercheCommand ?? (_RechercheCommand = new RelayCommand(param => (VueCourante?.BindingContext as CatalogueViewModel)?.DoLoupe(RechercheText)));

        private ICommand _TriCommand;
        /// <summary>
        /// With no catalogue the null-conditional yields null, so Task.CompletedTask is awaited and
        /// the command ends without effect.
        /// </summary>
        public ICommand TriCommand => _TriCommand ?? (_TriCommand = new RelayCommand(async param => await ((VueCourante?.BindingContext as CatalogueViewModel)?.DoTri() ?? Task.CompletedTask)));

        private ICommand _FiltreCommand;
        /// <summary>
        /// Same forwarding and no-catalogue fallback as TriCommand, for the filter.
        /// </summary>
        public ICommand FiltreCommand => _FiltreCommand ?? (_FiltreCommand = new RelayCommand(async param => await ((VueCourante?.BindingContext as CatalogueViewModel)?.DoFiltre() ?? Task.CompletedTask)));

        // Le bandeau des annonces : ListAnnonces.Collection
        public object ListAnnonces
        {
            get => _ListAnnonces;
            set
            {
                _ListAnnonces = value;
                RaisePropertyChanged(nameof(ListAnnonces));
            }
        }

        /// <summary>
        /// The last announcement tapped, set by AnnonceCommand.
        /// </summary>
        public AnnonceViewModelWrapper PassenceSelectionner
        {
            get => _PassenceSelectionner;
            set
            {
                _PassenceSelectionner = value;
                RaisePropertyChanged(nameof(PassenceSelectionner));
            }
        }

        private ICommand _AnnonceCommand;
        public ICommand AnnonceCommand => _AnnonceCommand ?? (_AnnonceCommand = new RelayCommand(param =>
        {
            // une promotion ou une remise quantitative ouvre ses articles, une nouveauté les nouveautés
            PassenceSelectionner = (AnnonceViewModelWrapper)param;
            // Type ARTICLE opens the new-items catalogue; any other type opens the PROMOS
            // catalogue filtered by the announcement's Code.
            GoToSpecificView(PassenceSelectionner.TypeFichier == "ARTICLE" ? new CatalogueView("NOUVEAUTES") : new CatalogueView("PROMOS", PassenceSelectionner.Code));
        }));

        // Les annonces : les mises en avant du jour pour le client, par priorité.
        private void ChargerAnnonces()
        {
            IClient client = AppEnvironment.Instance.Client;
            ObservableCollection<AnnonceViewModelWrapper> annonces = new ObservableCollection<AnnonceViewModelWrapper>();
            if (client != null)
            {
                // Uses the same open, inclusive date bounds as the home screen, ordered by
                // Priorite. Unlike the home PROMOS tab, it does not check whether the linked
                // promotion or discount is active.
                foreach (var miseenavant in MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), client.CodeEntrepot, client.CodeCategorieProfessionnelle, client.CodeTarif, client.Code).Where(item => (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut) <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin) >= DateTime.Now.Date)).OrderBy(item => item.Priorite))
                    annonces.Add(new AnnonceViewModelWrapper(miseenavant));
            }
            // Wrapped in an anonymous object so the view binds to ListAnnonces.Collection. A new
            // object on each call means one property change refreshes the strip.
            ListAnnonces = new { Collection = annonces };
        }

        /// <summary>
        /// Posts the action to the main thread and returns without waiting for it to run.
        /// </summary>
        private static void SurInterface(Action action) => Device.BeginInvokeOnMainThread(action);

        private void CompterPanier()
        {
            // Zero while no user is open; otherwise the count read from the profile database.
            NombreArticlesPanier = AppEnvironment.Instance.Utilisateur == null ? 0 : ArticlePanierBusinessModel.Count(AppEnvironment.Instance.GetProfileDatabaseFile());
        }

        // Client choisi dans ClientView : il devient le client courant, celui du chiffrage, et le dernier client de l'utilisateur (base maître).
        private static void ClientSelectionne(object sender, IClient client)
        {
            // Static, because the Menu initializer that subscribes it is a field initializer and
            // cannot reference instance members. It needs a current user, whose DernierCodeClient
            // is set before the user is saved to the master database.
            AppEnvironment.Instance.Client = client;
            AppEnvironment.Instance.Utilisateur.DernierCodeClient = client.Code;
            UtilisateurBusinessModel.Update(AppEnvironment.Instance.GetMasterDatabaseFile(), new UtilisateurEntity(AppEnvironment.Instance.Utilisateur));
            // Pricing is switched to the new client after it is stored, so later price
            // calculations use this client.
            Chiffrage.Instance.LoadClient(client, true);
        }

        // Lien cocktailapp:// portant le code du serveur : le formulaire de connexion à ce serveur.
        private void OuvrirLien(string lien)
        {
            // Nothing opens when ServerInfo.Lire returns null for the link.
            ServerInfo serverInfo = ServerInfo.Lire(lien);
            if (serverInfo != null)
                GoToSpecificView(new AjoutProfilView(serverInfo));
        }
    }
}
