/*
 * Builds, on a background task, the list of product family groups that hold at least one article
 * available to the signed-in client. A tapped group is routed to a family list or a catalogue.
 * Load takes the warehouse's articles minus excluded statuses and narrows them by the client's
 * specific conditions when the client has any. It keeps the groups those articles fall in, ordered
 * by Code, and appends a closing TOUS LES ARTICLES entry whose Code 999999999 the tap handler
 * recognises.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class RgptFamillesViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private bool _isLoading;
        private System.Collections.ObjectModel.ObservableCollection<RegroupementFamilleViewModelWrapper> _rgptFamilles;
        private ICommand _rgptFamillesTappedCommand;


        public RgptFamillesViewModel(INavigation navigation) : base()
        {
            _navigation = navigation;
            ViewTitle = "CATALOGUE PRODUITS";
            IsLoading = true;
            RgptFamilles = new System.Collections.ObjectModel.ObservableCollection<RegroupementFamilleViewModelWrapper>();

            Load();
        }
        private async void Load()
        {
            await Task.Run(() =>
            {
                var articles = ArticleBusinessModel.GetAllByCodeEntrepotWithStatutsExclus(Commons.AppEnvironment.Instance.GetProfileDatabaseFile(), Commons.AppEnvironment.Instance.Client.CodeEntrepot, Commons.AppConstants.StatutsArticleExclus);
                var regroupementsfamille = RegroupementFamilleBusinessModel.GetAll(Commons.AppEnvironment.Instance.GetProfileDatabaseFile());

                var articlesclient = Business.Database.BusinessModels.ArticleClientBusinessModel.GetAllByCodeClient(Commons.AppEnvironment.Instance.GetProfileDatabaseFile(),Commons.AppEnvironment.Instance.Client.Code);
                // With no client-specific entries nothing is narrowed, so articles in groups
                // flagged O stay visible as well.
                if (articlesclient.Any())
                {
                    // An article stays when its group's ConditionsSpecifiquesClient is N or null.
                    // It also stays when the flag is O and a client entry names its article,
                    // supplier, drinks group, family or family group code. Entry codes of zero or
                    // less are skipped, so they match nothing. For example, an entry holding only
                    // CodeFamille 12 admits every article of family 12 in an O group. Any other
                    // flag value, and any article with no matching group, is dropped.
                    articles = articles.Join(regroupementsfamille, article => article.CodeRegroupementFamille, rgptfamille => rgptfamille.Code, (article, rgptfamille) => new { article = article, rgptfamille = rgptfamille }).Where(b => ((b.rgptfamille.ConditionsSpecifiquesClient ?? "N").Equals("N") || ((b.rgptfamille.ConditionsSpecifiquesClient ?? "N").Equals("O") && (articlesclient.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(b.article.Code) || articlesclient.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(b.article.CodeFournisseur) || articlesclient.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(b.article.CodeRegroupementBoissons) || articlesclient.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(b.article.CodeFamille) || articlesclient.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(b.article.CodeRegroupementFamille))))).Select(b => b.article).ToList();
                }

                // The inner join drops articles whose group is absent, and grouping by the group
                // object leaves one entry per group that has articles, sorted by Code.
                foreach (var rgptfamille in articles.Join(regroupementsfamille, article => article.CodeRegroupementFamille, rgptfamille => rgptfamille.Code, (article, rgptfamille) => new { article = article, rgptfamille = rgptfamille }).GroupBy(b => b.rgptfamille, b => b.rgptfamille).Where(groupRgptFamille => groupRgptFamille.Count() > 0).OrderBy(groupRgptFamille => groupRgptFamille.Key.Code).Select(groupRgptFamille => groupRgptFamille.Key))
                {
                    RegroupementFamilleViewModelWrapper regroupementFamilleViewModelWrapper = new RegroupementFamilleViewModelWrapper(rgptfamille);
                    Device.BeginInvokeOnMainThread(() => RgptFamilles.Add(regroupementFamilleViewModelWrapper));
                }

                // Posted after the group additions, so this catch-all entry closes the list. Its
                // Code doubles as the marker checked in DoRgptFamillesTappedCommand.
                Device.BeginInvokeOnMainThread(() => RgptFamilles.Add(new RegroupementFamilleViewModelWrapper() { Code = 999999999, Libelle = "TOUS LES ARTICLES" }));
                Device.BeginInvokeOnMainThread(() => IsLoading = false);
            });
        }


        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<RegroupementFamilleViewModelWrapper> RgptFamilles
        {
            get { return _rgptFamilles; }
            set
            {
                _rgptFamilles = value;
                RaisePropertyChanged("RgptFamilles");
            }
        } 

        public ICommand RgptFamillesTappedCommand
        {
            get
            {
                // Created on the first read and reused afterwards.
                _rgptFamillesTappedCommand = _rgptFamillesTappedCommand ?? new Commons.RelayCommand(param => this.DoRgptFamillesTappedCommand(param));
                return _rgptFamillesTappedCommand;
            }
        }
        private void DoRgptFamillesTappedCommand(object param)
        {
            // The parameter must be a RegroupementFamilleViewModelWrapper, or the cast throws. The
            // marker code opens an unfiltered catalogue. AfficheFamilles O, with null read as N,
            // opens the group's families, and anything else opens the catalogue filtered by
            // REGROUPEMENTFAMILLE and the group Code.
            RegroupementFamilleViewModelWrapper rgptFamille = (RegroupementFamilleViewModelWrapper)param;
            if (rgptFamille.Code == 999999999)
                GoToSpecificView(new CatalogueView(""));
            else if ((rgptFamille.AfficheFamilles ?? "N") == "O")
                GoToSpecificView(new FamillesView(rgptFamille.Code));
            else
                GoToSpecificView(new CatalogueView("REGROUPEMENTFAMILLE", rgptFamille.Code));
        }
    }
}
