/*
 * Drives the home screen's three tabs (favourites, new items, promotions). Each tab is loaded on a
 * background task and the result is published on the main thread. Load increments a generation
 * counter so that only the latest load's results are applied. Those results replace the Articles
 * or MisesEnAvant collection, reset both carousel positions and set the loading, empty and full
 * flags. The position setters recompute the previous and next arrows, and the commands switch
 * tabs, step the carousel or open the catalogue or promotions view. Coming back to this view
 * reloads the tab that was shown.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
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
    // Accueil : les favoris du client, les nouveautés et les promotions du jour, chacun dans un carrousel.
    public class HomeViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        /// <summary>
        /// Current tab key, FAVORIS, NOUVEAUTES or PROMOS; the three Is...Selected properties are
        /// computed from it.
        /// </summary>
        private string _onglet;
        /// <summary>
        /// Generation counter. Each Load increments it and keeps its own value, and results from an
        /// older load are thrown away.
        /// </summary>
        private int _chargement;
        private bool _isLoading;
        private bool _IsEmpty;
        private bool _IsFull;
        private bool _ProduitPrecedentIsVisible;
        private bool _ProduitSuivantIsVisible;
        /// <summary>
        /// Index of the visible item in each carousel; both are reset to 0 after every load.
        /// </summary>
        private int _PositionArticles;
        private int _PositionPromos;
        private ObservableCollection<ArticleViewModelWrapper> _Articles;
        private ObservableCollection<MiseEnAvantViewModelWrapper> _MisesEnAvant;

        public HomeViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "ACCUEIL";
            Articles = new ObservableCollection<ArticleViewModelWrapper>();
            MisesEnAvant = new ObservableCollection<MiseEnAvantViewModelWrapper>();
            // Reloads the tab shown before leaving rather than going back to FAVORIS, because
            // _onglet still holds it.
            GoingBackToViewEvent += (sender, e) => Load(_onglet);

            Load("FAVORIS");
        }

        private void Load(string onglet)
        {
            _onglet = onglet;
            // Taken before the task starts. Tapping NOUVEAUTES right after FAVORIS raises the
            // counter from 1 to 2, so the FAVORIS result, tagged 1, is dropped when it arrives.
            int chargement = ++_chargement;
            // The selection properties have no setter, so their change is raised by hand once
            // _onglet is updated.
            RaisePropertyChanged("IsFavorisSelected");
            RaisePropertyChanged("IsNouveautesSelected");
            RaisePropertyChanged("IsPromosSelected");

            // Hides both the empty message and the content while the load is running.
            IsLoading = true;
            IsEmpty = false;
            IsFull = false;

            // Database reads and pricing run off the UI thread. The lists stay local and are only
            // handed to bound properties on the main thread.
            Task.Run(() =>
            {
                IClient client = AppEnvironment.Instance.Client;
                string database = AppEnvironment.Instance.GetProfileDatabaseFile();
                List<ArticleViewModelWrapper> articles = new List<ArticleViewModelWrapper>();
                List<MiseEnAvantViewModelWrapper> misesenavant = new List<MiseEnAvantViewModelWrapper>();

                // With no current client all lists stay empty, so the result is IsEmpty true.
                if (client != null)
                {
                    // Today as a yyyyMMdd integer, so validity periods compare as plain numbers.
                    // year*10000 + month*100 + day keeps calendar order; for example, month 3 and
                    // day 5 add 305.
                    int aujourdhui = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
                    // Mises en avant for the client's warehouse, category, tariff and code, kept
                    // when today's date lies between DateDebut and DateFin inclusive. An empty
                    // bound is treated as open.
                    List<MiseEnAvantEntity> misesenavantdujour = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(database, client.CodeEntrepot, client.CodeCategorieProfessionnelle, client.CodeTarif, client.Code).Where(item => (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut) <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin) >= DateTime.Now.Date)).ToList();
                    // Codes of promotions whose start and end, rebuilt as yyyyMMdd from their
                    // year, month and day fields, include today at both ends.
                    List<int> promotions = PromotionBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(database, client.Code, client.CodeCategorieProfessionnelle, client.CodeTarif).Where(item => item.AnneeDebut * 10000 + item.MoisDebut * 100 + item.JourDebut <= aujourdhui && item.AnneeFin * 10000 + item.MoisFin * 100 + item.JourFin >= aujourdhui).Select(item => item.Code).ToList();
                    // Same active-today rule for quantity discounts.
                    List<int> remisesqte = RemiseQuantitativeBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(database, client.Code, client.CodeCategorieProfessionnelle, client.CodeTarif).Where(item => item.AnneeDebut * 10000 + item.MoisDebut * 100 + item.JourDebut <= aujourdhui && item.AnneeFin * 10000 + item.MoisFin * 100 + item.JourFin >= aujourdhui).Select(item => item.Code).ToList();
                    // Entries of type ARTICLE feed the NOUVEAUTES tab.
                    List<MiseEnAvantEntity> nouveautes = misesenavantdujour.Where(item => item.TypeFichier == "ARTICLE").ToList();
                    // PROMO and REMQTE entries are kept only when their linked promotion or
                    // discount is active today. They are sorted by ascending Priorite, with ties
                    // broken by the DateDebut string in descending order.
                    List<MiseEnAvantEntity> promos = misesenavantdujour.Where(item => (item.TypeFichier == "PROMO" && promotions.Contains(item.CodeFichier)) || (item.TypeFichier == "REMQTE" && remisesqte.Contains(item.CodeFichier))).OrderBy(item => item.Priorite).ThenByDescending(item => item.DateDebut).ToList();

                    switch (onglet)
                    {
                        case "FAVORIS":
                            // The client's favourite articles in its warehouse, leaving out the
                            // statuses in AppConstants.StatutsArticleExclus.
                            articles = ArticleBusinessModel.GetAllFavoriByCodeClientAndCodeEntrepotWithStatutsExclus(database, client.Code, client.CodeEntrepot, AppConstants.StatutsArticleExclus).Select(item => new ArticleViewModelWrapper(item)).ToList();
                            break;

                        case "NOUVEAUTES":
                            // Looks up each new item's article in the client's warehouse with the
                            // same status exclusion; lookups that return null are skipped.
                            articles = nouveautes.Select(item => ArticleBusinessModel.GetByCodeEntrepotWithStatutsExclus(database, item.CodeFichier, client.CodeEntrepot, AppConstants.StatutsArticleExclus)).Where(item => item != null).Select(item => new ArticleViewModelWrapper(item)).ToList();
                            break;

                        case "PROMOS":
                            // This tab fills only misesenavant; articles stays empty, so the
                            // pricing loop below does nothing.
                            misesenavant = promos.Select(item => new MiseEnAvantViewModelWrapper(item)).ToList();
                            break;
                    }

                    // Prices each article for display with the same default arguments that
                    // DetailsArticleViewModel uses.
                    foreach (ArticleViewModelWrapper article in articles)
                    {
                        PrixArticle prixarticle = Chiffrage.Instance.CalculePrixArticle(article, "", 0, 0, false, "", null, null);
                        article.PrixVenteHT = prixarticle.PrixVenteHT;
                        article.PrixVenteTTC = prixarticle.PrixVenteTTC;
                    }
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    // A newer Load has started since this one, so its result is dropped.
                    if (chargement != _chargement)
                        return;
                    // New collections replace the old ones, so one change notification per
                    // property refreshes each carousel.
                    Articles = new ObservableCollection<ArticleViewModelWrapper>(articles);
                    MisesEnAvant = new ObservableCollection<MiseEnAvantViewModelWrapper>(misesenavant);
                    // These come after the collections are assigned, because each setter calls
                    // AfficherFleches, which counts the new items.
                    PositionArticles = 0;
                    PositionPromos = 0;
                    IsLoading = false;
                    // Empty when neither list has items; for example, PROMOS with no active
                    // promotion gives IsEmpty true and IsFull false.
                    IsEmpty = !articles.Any() && !misesenavant.Any();
                    IsFull = !IsEmpty;
                });
            });
        }

        // Les flèches suivent la position du carrousel de l'onglet affiché.
        private void AfficherFleches()
        {
            // With 3 articles at position 0, previous is hidden and next is shown (0 < 2); at
            // position 2 next hides too. An empty list gives nombre - 1 = -1, so both arrows hide.
            int position = IsPromosSelected ? PositionPromos : PositionArticles;
            int nombre = IsPromosSelected ? MisesEnAvant.Count : Articles.Count;
            ProduitPrecedentIsVisible = position > 0;
            ProduitSuivantIsVisible = position < nombre - 1;
        }

        // lus par les cellules des articles (prix HT ou TTC, prix masqués)
        public IClient Client => AppEnvironment.Instance.Client;

        public IUtilisateur Utilisateur => AppEnvironment.Instance.Utilisateur;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        public bool IsEmpty
        {
            get { return _IsEmpty; }
            set
            {
                _IsEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        public bool IsFull
        {
            get { return _IsFull; }
            set
            {
                _IsFull = value;
                RaisePropertyChanged("IsFull");
            }
        }

        public bool IsFavorisSelected => _onglet == "FAVORIS";

        public bool IsNouveautesSelected => _onglet == "NOUVEAUTES";

        public bool IsPromosSelected => _onglet == "PROMOS";

        // lu par HomeView (onglets nouveautés et promotions cachés) ; rien ne le met à vrai
        public bool IsFavorisOnly { get; }

        public bool ProduitPrecedentIsVisible
        {
            get { return _ProduitPrecedentIsVisible; }
            set
            {
                _ProduitPrecedentIsVisible = value;
                RaisePropertyChanged("ProduitPrecedentIsVisible");
            }
        }

        public bool ProduitSuivantIsVisible
        {
            get { return _ProduitSuivantIsVisible; }
            set
            {
                _ProduitSuivantIsVisible = value;
                RaisePropertyChanged("ProduitSuivantIsVisible");
            }
        }

        public int PositionArticles
        {
            get { return _PositionArticles; }
            set
            {
                _PositionArticles = value;
                RaisePropertyChanged("PositionArticles");
                AfficherFleches();
            }
        }

        public int PositionPromos
        {
            get { return _PositionPromos; }
            set
            {
                _PositionPromos = value;
                RaisePropertyChanged("PositionPromos");
                AfficherFleches();
            }
        }

        public ObservableCollection<ArticleViewModelWrapper> Articles
        {
            get { return _Articles; }
            set
            {
                _Articles = value;
                RaisePropertyChanged("Articles");
            }
        }

        public ObservableCollection<MiseEnAvantViewModelWrapper> MisesEnAvant
        {
            get { return _MisesEnAvant; }
            set
            {
                _MisesEnAvant = value;
                RaisePropertyChanged("MisesEnAvant");
            }
        }

        private ICommand _FavorisCommand;
        public ICommand FavorisCommand => _FavorisCommand ?? (_FavorisCommand = new RelayCommand(param => Load("FAVORIS")));

        private ICommand _NouveautesCommand;
        public ICommand NouveautesCommand => _NouveautesCommand ?? (_NouveautesCommand = new RelayCommand(param => Load("NOUVEAUTES")));

        private ICommand _PromosCommand;
        public ICommand PromosCommand => _PromosCommand ?? (_PromosCommand = new RelayCommand(param => Load("PROMOS")));

        private ICommand _ProduitPrecedentCommand;
        /// <summary>
        /// Steps the shown carousel back one, never below 0; the setter then refreshes the arrows.
        /// </summary>
        public ICommand ProduitPrecedentCommand => _ProduitPrecedentCommand ?? (_ProduitPrecedentCommand = new RelayCommand(param =>
        {
            if (IsPromosSelected && PositionPromos > 0)
                PositionPromos--;
            else if (!IsPromosSelected && PositionArticles > 0)
                PositionArticles--;
        }));

        private ICommand _ProduitSuivantCommand;
        public ICommand ProduitSuivantCommand => _ProduitSuivantCommand ?? (_ProduitSuivantCommand = new RelayCommand(param =>
        {
            // Stops at the last index. With an empty collection Count - 1 is -1, so nothing moves.
            if (IsPromosSelected && PositionPromos < MisesEnAvant.Count - 1)
                PositionPromos++;
            else if (!IsPromosSelected && PositionArticles < Articles.Count - 1)
                PositionArticles++;
        }));

        private ICommand _TousAccueilCommand;
        /// <summary>
        /// The promotions tab opens PromotionsView; the other tabs open CatalogueView filtered by
        /// the current tab key.
        /// </summary>
        public ICommand TousAccueilCommand => _TousAccueilCommand ?? (_TousAccueilCommand = new RelayCommand(param => GoToSpecificView(IsPromosSelected ? (CustomContentView)new PromotionsView() : new CatalogueView(_onglet))));

        private ICommand _MiseEnAvantCommand;
        /// <summary>
        /// param must be the tapped MiseEnAvantViewModelWrapper, because of the cast; its Code
        /// picks the promotion's articles in the catalogue.
        /// </summary>
        public ICommand MiseEnAvantCommand => _MiseEnAvantCommand ?? (_MiseEnAvantCommand = new RelayCommand(param => GoToSpecificView(new CatalogueView("PROMOS", ((MiseEnAvantViewModelWrapper)param).Code))));

        private ICommand _ArticlesScrollEndedCommand;
        /// <summary>
        /// When a swipe ends, the arrows are recomputed from the current positions.
        /// </summary>
        public ICommand ArticlesScrollEndedCommand => _ArticlesScrollEndedCommand ?? (_ArticlesScrollEndedCommand = new RelayCommand(param => AfficherFleches()));

        private ICommand _MisesEnAvantScrollEndedCommand;
        public ICommand MisesEnAvantScrollEndedCommand => _MisesEnAvantScrollEndedCommand ?? (_MisesEnAvantScrollEndedCommand = new RelayCommand(param => AfficherFleches()));
    }
}
