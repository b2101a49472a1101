using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
using CocktailApp.Services;
using CocktailApp.Views;
using System;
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

        public MainViewModel(INavigation navigation, string viewName)
        {
            _navigation = navigation;

            InitialiserPile(vue =>
            {
                VueCourante = vue;
                TemplateId = vue.TemplateId;
            });

            MessagingCenter.Subscribe<NavigationMessage, int>(this, "LOADTEMPLATE", (sender, templateId) => SurInterface(() => TemplateId = templateId));
            MessagingCenter.Subscribe<NavigationMessage, string>(this, "uriAction", (sender, uri) => SurInterface(() => OuvrirVue(uri)));
            MessagingCenter.Subscribe<PanierMessage>(this, "SETCADDYCOUNTER", sender => SurInterface(CompterPanier));
            MessagingCenter.Subscribe<SynchronisationMessage>(this, "STARTED", sender => SurInterface(() =>
            {
                Progression = 0;
                SynchronisationEnCours = true;
            }));
            MessagingCenter.Subscribe<SynchronisationMessage, ProgressionSynchro>(this, "PROGRESS", (sender, progression) => SurInterface(() => Progression = (double)progression.Pourcentage / 100));
            MessagingCenter.Subscribe<SynchronisationMessage>(this, "FINISHED", sender => SurInterface(() =>
            {
                SynchronisationEnCours = false;
                (Application.Current as App)?.ChargerTheme();
            }));
            MessagingCenter.Subscribe<SynchronisationMessage, string>(this, "ALERT", (sender, message) => SurInterface(() => DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert(message)));

            CompterPanier();
            if (!OuvrirVue(viewName))
                GoToSpecificView(new TransfertView());
        }

        public CustomContentView VueCourante
        {
            get => _VueCourante;
            set
            {
                _VueCourante = value;
                RaisePropertyChanged(nameof(VueCourante));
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

        public bool IsEnteteEtendu => TemplateId != 2;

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

        private static void SurInterface(Action action) => Device.BeginInvokeOnMainThread(action);

        private void CompterPanier()
        {
            NombreArticlesPanier = AppEnvironment.Instance.Utilisateur == null ? 0 : ArticlePanierBusinessModel.Count(AppEnvironment.Instance.GetProfileDatabaseFile());
        }

        // Client choisi dans ClientView : il devient le client courant, celui du chiffrage, et le dernier client de l'utilisateur (base maître).
        private void ClientSelectionne(object sender, IClient client)
        {
            AppEnvironment.Instance.Client = client;
            AppEnvironment.Instance.Utilisateur.DernierCodeClient = client.Code;
            UtilisateurBusinessModel.Update(AppEnvironment.Instance.GetMasterDatabaseFile(), new UtilisateurEntity(AppEnvironment.Instance.Utilisateur));
            Chiffrage.Instance.LoadClient(client, true);
        }

        // Ouvre la vue nommée par viewName ou par un lien "cocktailapp://NomDeLaVue".
        private bool OuvrirVue(string nom)
        {
            CustomContentView vue;
            switch (nom?.Replace("cocktailapp://", "").Trim('/'))
            {
                case nameof(TransfertView): vue = new TransfertView(); break;
                case nameof(ClientView): vue = new ClientView(); ((ClientViewModel)vue.BindingContext).OnSelected += ClientSelectionne; break;
                case nameof(ChangePasswordView): vue = new ChangePasswordView(); break;
                case nameof(MonCompteView): vue = new MonCompteView(); break;
                case nameof(ContactView): vue = new ContactView(); break;
                default: return false;
            }
            GoToSpecificView(vue);
            return true;
        }
    }
}
