/*
 * Builds the grouped list of catalogue groupings for one screen and routes taps to the next
 * screen. Each constructor calls Load, which reads family groupings, the articles of the client's
 * warehouse minus excluded statuses, and the client's specific article entries from the profile
 * database. When the client has such entries, articles under groupings flagged for client
 * conditions are filtered. Load then picks rows for the requested type, appends an "all articles"
 * row, sorts by the user's preference, and groups by Type into GroupedRegroupements. The tap
 * command reads the tapped row's Type and opens either a further ListeRegroupementsView or a
 * CatalogueView.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Models;
using CocktailApp.Model.Entities;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CocktailApp.ViewModels
{
    public class ListeRegroupementsViewModel : StackViewModel
    {
        #region Fields
        private readonly INavigation _navigation;
        private ObservableCollection<Grouping<string, RegroupementViewModelWrapper>> _GroupedRegroupements;
        private ICommand _RegroupementTappedCommand;
        private bool _IsLoading;
        #endregion

        #region Constructors
        /// <summary>
        /// Root entry point: the empty type falls to the default branch with parent code 0, so the
        /// appended all-articles row gets Type "TOUS".
        /// </summary>
        public ListeRegroupementsViewModel(INavigation navigation)
        {
            _navigation = navigation;
            GroupedRegroupements = new ObservableCollection<Grouping<string, RegroupementViewModelWrapper>>();

            this.Load(string.Empty, 0, "CATALOGUE PRODUITS");
        }

        /// <summary>
        /// Drill-down entry point: the tapped row's Type, Code and Libelle drive Load, so
        /// regroupement must not be null.
        /// </summary>
        public ListeRegroupementsViewModel(INavigation navigation, RegroupementViewModelWrapper regroupement)
        {
            _navigation = navigation;
            GroupedRegroupements = new ObservableCollection<Grouping<string, RegroupementViewModelWrapper>>();

            this.Load(regroupement.Type, regroupement.Code, regroupement.Libelle);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs synchronously from the constructors. Type selects the branch, code is the parent or
        /// grouping code used by that branch, and title is upper-cased into ViewTitle.
        /// </summary>
        private void Load(string type, int code, string title)
        {
            this.ViewTitle = title.ToUpper();
            List<RegroupementViewModelWrapper> regroupements = new List<RegroupementViewModelWrapper>();
            var rgptFamilles = RegroupementFamilleBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile());
            var articles = ArticleBusinessModel.GetAllByCodeEntrepotWithStatutsExclus(
                                                          AppEnvironment.Instance.GetProfileDatabaseFile(),
                                                          AppEnvironment.Instance.Client.CodeEntrepot,
                                                          AppConstants.StatutsArticleExclus);

            var articlesclient = ArticleClientBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);
            // With no client entries this block is skipped and every warehouse article is kept,
            // even under groupings flagged for client conditions.
            if (articlesclient.Any())
            {
                // The inner join drops any article whose CodeRegroupementFamille matches no family
                // grouping, whatever its conditions flag.
                articles = articles.Join(rgptFamilles,
                               article => article.CodeRegroupementFamille,
                               rgptfamille => rgptfamille.Code,
                               (article, rgptfamille) => new { article, rgptfamille })
                           .Where(b =>
                           {
                               // A null flag counts as "N" and keeps the article. "O" runs the
                               // client checks below, and any other value drops the article.
                               if ((b.rgptfamille.ConditionsSpecifiquesClient ?? "N") != "N")
                               {
                                   if ((b.rgptfamille.ConditionsSpecifiquesClient ?? "N") == "O")
                                   {
                                       // The article is kept if some client entry matches it at
                                       // any level: article, supplier, drinks grouping, family,
                                       // then family grouping. Entries with a code of 0 or less
                                       // are ignored at that level. For example, a single entry
                                       // with CodeFournisseur 12 and other codes 0 keeps every
                                       // article of supplier 12.
                                       if (!articlesclient.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(b.article.Code))
                                       {
                                           if (!articlesclient.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(b.article.CodeFournisseur))
                                           {
                                               if (!articlesclient.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(b.article.CodeRegroupementBoissons))
                                               {
                                                   if (!articlesclient.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(b.article.CodeFamille))
                                                   {
                                                       return articlesclient.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(b.article.CodeRegroupementFamille);
                                                   }
                                               }
                                           }
                                       }
                                       return true;
                                   }
                                   return false;
                               }
                               return true;
                           }).Select(b => b.article).ToList();
            }

            switch (type)
            {
                case "REGROUPEMENTARTICLE":
                    // Keeps only child rows of Type "R" whose date range includes today; an empty
                    // start or end date leaves that side open. A non-empty date that
                    // DateTime.Parse cannot read throws.
                    regroupements = RegroupementArticleBusinessModel.GetAllByCodeParent(AppEnvironment.Instance.GetProfileDatabaseFile(), code)
                                                                    .Where(item => item.Type == "R" && (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut).Date <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin).Date >= DateTime.Now.Date))
                                                                    .Select(item => new RegroupementViewModelWrapper(item)).ToList();
                    break;

                case "REGROUPEMENTFAMILLE":
                    var familles = FamilleBusinessModel.GetAllByCodeRegroupementFamille(AppEnvironment.Instance.GetProfileDatabaseFile(), code);
                    // The join to the filtered articles keeps only families with at least one
                    // visible article. Grouping on the family then yields each family once,
                    // ordered by Code.
                    regroupements = articles
                                    .Join(familles, article => article.CodeFamille, famille => famille.Code, (article, famille) => new { article, famille })
                                    .GroupBy(b => b.famille, b => b.famille)
                                    .Where(groupFamille => groupFamille.Count() > 0)
                                    .OrderBy(groupFamille => groupFamille.Key.Code)
                                    .Select(groupFamille => groupFamille.Key)
                                    .Select(item => new RegroupementViewModelWrapper(item)).ToList();
                    break;

                default:
                    // Root level: top-level article groupings (parent 0), filtered by the same
                    // Type and date rules as above.
                    regroupements = RegroupementArticleBusinessModel.GetAllByCodeParent(AppEnvironment.Instance.GetProfileDatabaseFile(), 0)
                                                                    .Where(item => item.Type == "R" && (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut).Date <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin).Date >= DateTime.Now.Date))
                                                                    .Select(item => new RegroupementViewModelWrapper(item)).ToList();

                    // Family groupings holding at least one filtered article, ordered by Code. The
                    // query is lazy and is only evaluated by the AddRange below.
                    var rgptFamillesAvecArticles = articles
                        .Join(rgptFamilles, article => article.CodeRegroupementFamille, rgptfamille => rgptfamille.Code, (article, rgptfamille) => new { article, rgptfamille })
                        .GroupBy(b => b.rgptfamille, b => b.rgptfamille)
                        .Where(groupRgptFamille => groupRgptFamille.Count() > 0)
                        .OrderBy(groupRgptFamille => groupRgptFamille.Key.Code)
                        .Select(groupRgptFamille => groupRgptFamille.Key);

                    regroupements.AddRange(rgptFamillesAvecArticles.Select(item => new RegroupementViewModelWrapper(item)));
                    break;
            }

            // Type becomes "TOUS", "TOUSREGROUPEMENTARTICLE" or "TOUSREGROUPEMENTFAMILLE",
            // matching the tap handler's cases. This Type differs from every other row, so the
            // entry forms its own group. The large Ordre places it last.
            regroupements.Add(new RegroupementViewModelWrapper { Code = code, Libelle = "TOUS LES ARTICLES", Type = "TOUS" + type, Ordre = 999999999 });

            // A null preference counts as "1". With "1", REGROUPEMENTARTICLE rows take the first
            // key 1 and lead. With "2", all rows tie on that key and the second key puts
            // REGROUPEMENTFAMILLE first. Ordre breaks ties. GroupBy keeps each Type's first
            // appearance, so group order follows this sort. Example, preference "2": an article
            // row with Ordre 5 sorts by (2,2,5) and a family row with Ordre 10 by (2,1,10), so the
            // family group comes first.
            this.GroupedRegroupements = new ObservableCollection<Grouping<string, RegroupementViewModelWrapper>>(regroupements.OrderBy(regroupement => (AppEnvironment.Instance.Utilisateur.TriRegroupements ?? "1") == "1" && regroupement.Type == "REGROUPEMENTARTICLE" ? 1 : 2)
                                                                                                                               .ThenBy(regroupement => (AppEnvironment.Instance.Utilisateur.TriRegroupements ?? "1") == "2" && regroupement.Type == "REGROUPEMENTFAMILLE" ? 1 : 2)
                                                                                                                               .ThenBy(regroupement => regroupement.Ordre)
                                                                                                                               .GroupBy(regroupement => regroupement.Type)
                                                                                                                               .Select((groupedRegroupement) => new Grouping<string, RegroupementViewModelWrapper>(groupedRegroupement.Key, groupedRegroupement)));
        }
        #endregion

        #region Properties
        public ObservableCollection<Grouping<string, RegroupementViewModelWrapper>> GroupedRegroupements
        {
            get { return _GroupedRegroupements; }
            // Load assigns a whole new collection, so this notification is what makes the bound
            // list refresh.
            set
            {
                _GroupedRegroupements = value;
                RaisePropertyChanged("GroupedRegroupements");
            }
        }

        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                _IsLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }
        #endregion

        #region Commands
        public ICommand RegroupementTappedCommand
        {
            get
            {
                // Created on first read and reused afterwards.
                if (_RegroupementTappedCommand == null)
                {
                    _RegroupementTappedCommand = new RelayCommand(DoRegroupementTappedCommand);
                }

                return _RegroupementTappedCommand;
            }
        }

        private void DoRegroupementTappedCommand(object param)
        {
            // The parameter must be a RegroupementViewModelWrapper. Anything else gives null here,
            // and the Type read below throws.
            var regroupement = param as RegroupementViewModelWrapper;
            switch (regroupement.Type)
            {
                // Only the root list's appended row carries this bare Type.
                case "TOUS":
                    GoToSpecificView(new CatalogueView("TOUSARTICLES"));
                    break;
                case "TOUSREGROUPEMENTARTICLE":
                    GoToSpecificView(new CatalogueView("REGROUPEMENTARTICLE", regroupement.Code));
                    break;
                case "TOUSREGROUPEMENTFAMILLE":
                    GoToSpecificView(new CatalogueView("REGROUPEMENTFAMILLE", regroupement.Code));
                    break;
                case "REGROUPEMENTARTICLE":
                    // Opens another list when the grouping has any child of Type "R", whatever its
                    // dates. Otherwise the catalogue opens directly on this grouping.
                    if (RegroupementArticleBusinessModel.GetAllByCodeParent(AppEnvironment.Instance.GetProfileDatabaseFile(), regroupement.Code).Any(item => item.Type == "R"))
                    {
                        GoToSpecificView(new ListeRegroupementsView(regroupement));
                    }
                    else
                    {
                        GoToSpecificView(new CatalogueView("REGROUPEMENTARTICLE", regroupement.Code));
                    }
                    break;
                case "REGROUPEMENTFAMILLE":
                    var rgptfamille = RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), regroupement.Code);
                    // Only the value "O" opens the grouping's families as a further list. Any
                    // other value, including null, goes straight to the catalogue.
                    if (rgptfamille.AfficheFamilles == "O")
                    {
                        GoToSpecificView(new ListeRegroupementsView(regroupement));
                    }
                    else
                    {
                        GoToSpecificView(new CatalogueView("REGROUPEMENTFAMILLE", regroupement.Code));
                    }
                    break;
                // Families have no sub-level, so they always open the catalogue. A Type matching
                // no case does nothing.
                case "FAMILLE":
                    GoToSpecificView(new CatalogueView("FAMILLE", regroupement.Code));
                    break;
            }
        }
        #endregion
    }
}
