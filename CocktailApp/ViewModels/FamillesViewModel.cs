/*
 * Shows the families of one family grouping for the current client. The constructor loads the
 * grouping from the profile database, sets the title from it and starts a background load. The
 * load takes the grouping's articles for the client's warehouse, minus excluded statuses, and may
 * narrow them by the client's specific article rows. It then lists each family that still has an
 * article, plus a final catch-all entry, all added on the main thread. Tapping an entry opens a
 * catalogue view for either that family or the whole grouping.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class FamillesViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private IRegroupementFamille _regroupementFamille;

        public FamillesViewModel(INavigation navigation, int codeRegroupementFamille)
        {
            _navigation = navigation;
            // The grouping must be loaded before Load runs, because the filter and the catch-all
            // entry read its Code and ConditionsSpecifiquesClient.
            _regroupementFamille = RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), codeRegroupementFamille);
            ViewTitle = _regroupementFamille.Libelle;
            IsLoading = true;
            Familles = new ObservableCollection<FamilleViewModelWrapper>();
            // Load returns at its first await, so the constructor finishes while Familles is still
            // empty and IsLoading is true.
            Load();
        }

        private async void Load()
        {
            await Task.Run(() =>
            {
                var articles = ArticleBusinessModel.GetAllByCodeRegroupementFamilleAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), _regroupementFamille.Code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);
                var familles = FamilleBusinessModel.GetAllByCodeRegroupementFamille(AppEnvironment.Instance.GetProfileDatabaseFile(), _regroupementFamille.Code);

                //it is a special client
                var articlesclient = ArticleClientBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);
                // The client-specific filter only runs when the client has at least one
                // client-article row; otherwise every fetched article is kept whatever the
                // grouping's flag says.
                if (articlesclient.Any())
                {
                    articles = articles.Where(article =>
                    {
                        // A null flag counts as "N", which keeps every article.
                        if ((_regroupementFamille.ConditionsSpecifiquesClient ?? "N").Equals("N"))
                            return true;

                        if ((_regroupementFamille.ConditionsSpecifiquesClient ?? "N").Equals("O"))
                        {
                            // An article is kept if its code, supplier, drinks grouping or family
                            // matches a positive value of that field in any client row. Failing
                            // all four, it is kept only if its family grouping matches. Zero
                            // values never match, so a row with CodeFournisseur 12 and the other
                            // codes 0 keeps every article from supplier 12.
                            if (!(articlesclient.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(article.Code)))
                            {
                                if (!(articlesclient.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(article.CodeFournisseur)))
                                {
                                    if (!(articlesclient.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(article.CodeRegroupementBoissons)))
                                    {
                                        if (!(articlesclient.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(article.CodeFamille)))
                                            return articlesclient.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(article.CodeRegroupementFamille);
                                    }
                                }
                            }

                            return true;
                        }

                        // Any flag other than "N" or "O" drops every article, which leaves only
                        // the catch-all entry.
                        return false;
                    }).ToList();

                }
                // The join drops articles whose family is not in the grouping's families, and
                // grouping by family yields only families that have articles. The list is ordered
                // by family code.
                var groupedFamillesSousFamilles = from article in articles
                                                  join famille in familles on article.CodeFamille equals famille.Code
                                                  into famillesArticle
                                                  from familleArticle in famillesArticle
                                                  group article by familleArticle into groupFamille
                                                  where groupFamille.Count() > 0
                                                  orderby groupFamille.Key.Code
                                                  select groupFamille.Key;

                foreach (var item in groupedFamillesSousFamilles)
                {
                    var familleViewModelWrapper = new FamilleViewModelWrapper(item);
                    // Familles is bound to the UI, so each add is posted to the main thread. Each
                    // iteration captures its own wrapper.
                    Device.BeginInvokeOnMainThread(() => Familles.Add(familleViewModelWrapper));
                }

                // This entry is posted after the family adds, so it comes last. Its code 999999999
                // marks it for the tap handler.
                Device.BeginInvokeOnMainThread(() => Familles.Add(new FamilleViewModelWrapper() { Code = 999999999, Libelle = "TOUS LES ARTICLES" , CodeRgptFamille = _regroupementFamille.Code }));
                Device.BeginInvokeOnMainThread(() => IsLoading = false);
            });
        }

        private bool _isLoading;
        public bool IsLoading { get { return _isLoading; } set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }

        private ObservableCollection<FamilleViewModelWrapper> _familles;
        public ObservableCollection<FamilleViewModelWrapper> Familles { get { return _familles; } set { _familles = value; RaisePropertyChanged("Familles"); } }

        private ICommand _famillesTappedCommand;
        /// <summary>
        /// The command is created on first access and then reused.
        /// </summary>
        public ICommand FamillesTappedCommand { get { return _famillesTappedCommand = _famillesTappedCommand ?? new RelayCommand(DoFamillesTappedCommand); } }

        private void DoFamillesTappedCommand(object param)
        {
            var itemTapped = (FamilleViewModelWrapper)param;
            // The marker code opens the catalogue for the whole grouping instead of a single
            // family.
            if (itemTapped.Code == 999999999)
            {
                GoToSpecificView(new CatalogueView("REGROUPEMENTFAMILLE", _regroupementFamille.Code));
                return;
            }
            GoToSpecificView(new CatalogueView("FAMILLE", itemTapped.Code));
        }
    }
}
