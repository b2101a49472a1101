/*
 * Drives a paged, grouped product catalogue screen. A constructor picks a catalogue mode from a
 * type string: all articles, new items, favourites, a grouping, a famille, a promotion or a text
 * search. Load queries the profile database for that mode on a background task, narrows the result
 * by article status and client-specific conditions, builds filter choices, then filters, searches,
 * sorts and groups it. The sorted groups are kept in groupedarticles and revealed to the bound
 * GroupedArticles collection in batches of 20 by LoadMore, which prices each article as it goes
 * and resumes from a saved group and article cursor. Sort and filter popups call Load(false),
 * which reuses the cached article list, while DoLoupe switches into search mode and requeries.
 * Each reload first cancels and waits for earlier background work through a shared
 * CancellationTokenSource.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Models;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using Rg.Plugins.Popup.Extensions;
using CocktailApp.Common.Extensions;
using CocktailApp.Model.Models;
using Device = Xamarin.Forms.Device;

namespace CocktailApp.ViewModels
{
    /// <summary>
    /// Relies on StackViewModel for ViewTitle, RaisePropertyChanged and GoToSpecificView. The
    /// paging cursor fields below are used by both the loading task and the load-more task, which
    /// is why Load waits for both before resetting them.
    /// </summary>
    public class CatalogueViewModel : StackViewModel
    {
        /// <summary>
        /// Used only to push the sort popup and the promotion image carousel; other navigation goes
        /// through GoToSpecificView.
        /// </summary>
        private readonly INavigation _navigation;

        /// <summary>
        /// Catalogue mode string. It selects both the title and the query branch in Load, and
        /// LoadMore checks it for "PROMOS". DoLoupe overwrites it with "RECHERCHE".
        /// </summary>
        private string _type;

        /// <summary>
        /// Database key of the grouping, famille or mise en avant given to the integer constructor;
        /// it stays 0 for the other constructors.
        /// </summary>
        private readonly int _code;

        /// <summary>
        /// Full list from the last initial load, before filters, search and sort. Load(false)
        /// reuses it so that a new sort or filter does not requery the database.
        /// </summary>
        private List<ArticleViewModelWrapper> _articlelist;

        /// <summary>
        /// Filtered, searched, sorted and grouped result that LoadMore pages through. Unlike
        /// GroupedArticles it holds every matching article, and its entries reach the bound
        /// collection only as LoadMore copies them.
        /// </summary>
        private List<Grouping<string, ArticleViewModelWrapper>> groupedarticles;

        /// <summary>
        /// Background task of the latest Load. It is null until the first Load, which is how Load
        /// tells whether there is earlier work to cancel.
        /// </summary>
        private Task _loadingTask;

        /// <summary>
        /// Last task started by LoadMoreCommand. Load waits for it as well, so a pending batch has
        /// finished before the cursor is reset.
        /// </summary>
        private Task _loadingMoreTask;

        /// <summary>
        /// One token shared by the loading task and the load-more batches. Load cancels it and
        /// replaces it with a fresh source on every reload.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Paging cursor: index in groupedarticles of the group where LoadMore resumes.
        /// </summary>
        private int _currentGroupIndex;

        /// <summary>
        /// Display group most recently added to GroupedArticles. When the next batch resumes inside
        /// the same key, LoadMore appends to this instance instead of creating a second group with
        /// the same header.
        /// </summary>
        private Grouping<string, ArticleViewModelWrapper> _lastGroup;

        /// <summary>
        /// Paging cursor: index, within the current group, of the next article LoadMore has not yet
        /// examined.
        /// </summary>
        private int _currentArticleIndex;

        /// <summary>
        /// Set while LoadMore runs; a second call made meanwhile returns at once and does nothing.
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// Search words entered by the user; empty means no text search. Only DoLoupe and the text
        /// constructor set it.
        /// </summary>
        public string RechercheText { get; private set; }

        public delegate void TriSelectedEvent(object sender, TriArticle triArticle);

        /// <summary>
        /// Raised after a new sort has been chosen and its reload started, so subscribers learn the
        /// new sort while the list is still loading.
        /// </summary>
        public TriSelectedEvent OnTriSelected;

        public delegate void FiltreSelectedEvent(object sender, FiltreArticle filtreArticle);

        /// <summary>
        /// Raised after a new filter has been applied and its reload started.
        /// </summary>
        public FiltreSelectedEvent OnFiltreSelected;

        /// <summary>
        /// Shared setup for the public constructors. Sorting defaults to NameAsc, and
        /// FiltreSelected starts null so that the first Load builds the filter choices from the
        /// loaded articles.
        /// </summary>
        private CatalogueViewModel(INavigation navigation)
        {
            _navigation = navigation;

            _articlelist = new List<ArticleViewModelWrapper>();

            FiltreSelected = null;
            TriSelected = TriArticle.NameAsc;
            RechercheText = string.Empty;
            MiseEnAvant = null;
        }

        /// <summary>
        /// Builds a catalogue for TOUSARTICLES, NOUVEAUTES or FAVORIS; an empty type means
        /// TOUSARTICLES. Any other type leaves ViewTitle unset here and later falls to the default
        /// all-articles query in Load.
        /// </summary>
        public CatalogueViewModel(INavigation navigation, string type) : this(navigation)
        {
            _type = type;

            if (_type == string.Empty)
            {
                _type = "TOUSARTICLES";
            }

            // NOUVEAUTES and FAVORIS also replace the default name sort, so their lists open
            // grouped by new-item status and by famille respectively.
            switch (_type)
            {
                case "TOUSARTICLES":

                    ViewTitle = "TOUS LES ARTICLES";

                    break;

                case "NOUVEAUTES":

                    ViewTitle = "NOUVEAUTES";

                    TriSelected = TriArticle.Nouveaute;

                    break;

                case "FAVORIS":

                    ViewTitle = "FAVORIS";

                    TriSelected = TriArticle.Famille;

                    break;
            }

            // Every query in Load reads the current client's warehouse and codes. With no client
            // selected, nothing is loaded and GroupedArticles stays null.
            if (AppEnvironment.Instance.Client != null)
            {
                Load(true);
            }
        }

        /// <summary>
        /// Builds a catalogue rooted in one database record identified by code. For the grouping
        /// and famille types, the record's Libelle, upper-cased, becomes the title.
        /// </summary>
        public CatalogueViewModel(INavigation navigation, string type, int code) : this(navigation)
        {
            _type = type;
            _code = code;

            switch (_type)
            {
                case "REGROUPEMENTFAMILLE":

                    RegroupementFamilleEntity regroupementfamilleentity = RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _code);

                    ViewTitle = regroupementfamilleentity.Libelle.ToUpper();

                    break;

                case "FAMILLE":

                    FamilleEntity familleentity = FamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _code);

                    ViewTitle = familleentity.Libelle.ToUpper();

                    break;

                case "REGROUPEMENTARTICLE":

                    RegroupementArticleEntity regroupementarticleentity = RegroupementArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _code);

                    ViewTitle = regroupementarticleentity.Libelle.ToUpper();

                    break;

                case "PROMOS":

                    // PROMOS keeps the mise en avant record for later. Load uses its TypeFichier
                    // and CodeFichier to find the articles, and LoadMore compares its Code with
                    // each article's price source.
                    MiseEnAvant = new MiseEnAvantViewModelWrapper(MiseEnAvantBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _code));

                    IsMisEnAvant = true;

                    ViewTitle = "PROMOTION";

                    break;
            }

            if (AppEnvironment.Instance.Client!=null)
            {
                Load(true);
            }
        }

        /// <summary>
        /// Builds a catalogue with preset search text. Only the "RECHERCHE" type sets a title. Any
        /// type not matched by Load's switch lists all warehouse articles, narrowed by the text.
        /// </summary>
        public CatalogueViewModel(INavigation navigation, string type, string text) : this(navigation)
        {
            _type = type;

            RechercheText = text;

            if (_type == "RECHERCHE")
            {
                ViewTitle = "RESULTATS DE RECHERCHE";
            }

            if (AppEnvironment.Instance.Client!=null)
            {
                Load(true);
            }
        }

        /// <summary>
        /// Starts a reload. With initial true, the article list is requeried for the current _type;
        /// with false, the cached _articlelist is reused and only filters, search, sort and paging
        /// are redone. The method returns once the background task has started, and its result
        /// reaches the view through GroupedArticles and the IsLoading, IsEmpty and IsFull flags.
        /// </summary>
        private void Load(bool initial)
        {
            if (_loadingTask == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }
            else
            {
                // Cancels the running load, then blocks the calling thread until that load and any
                // load-more batch have stopped. This ensures neither is still writing
                // groupedarticles or the paging cursor when they are reset. Both tasks catch their
                // own exceptions, so Wait returns normally.
                _cancellationTokenSource.Cancel();

                _loadingTask.Wait();

                if (_loadingMoreTask != null)
                {
                    _loadingMoreTask.Wait();
                }

                _cancellationTokenSource = new CancellationTokenSource();
            }

            // Fresh wrappers are built from AppEnvironment on every load; the AfficheArticlesT
            // check below reads this Utilisateur.
            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);

            Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);

            // The loading state is set before the task starts, and the previous groups are dropped
            // at once.
            IsLoading = true;

            IsEmpty = false;

            IsFull = false;

            _isBusy = false;

            // Replacing the collection, rather than clearing it, means group additions still
            // queued on the main thread for the old instance land in the discarded one.
            GroupedArticles = new ObservableCollection<Grouping<string, ArticleViewModelWrapper>>();

            _loadingTask = Task.Run(() =>
            {
                try
                {
                    if (initial)
                    {
                        List<ArticleEntity> articleEntities = new List<ArticleEntity>();

                        switch (_type)
                        {
                            case "REGROUPEMENTARTICLE":

                                // Child groupings of _code are kept when their Type is "R" and
                                // today falls inside their optional DateDebut/DateFin window; an
                                // empty bound is open. Example: an empty DateDebut and a DateFin
                                // of yesterday drops the grouping.
                                List<RegroupementArticleEntity> regroupementarticleentities = RegroupementArticleBusinessModel.GetAllDescendingByCodeParent(AppEnvironment.Instance.GetProfileDatabaseFile(), _code).Where(item => item.Type == "R" && (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut).Date <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin).Date >= DateTime.Now.Date)).ToList();

                                foreach (RegroupementArticleEntity regroupementarticleentity in regroupementarticleentities)
                                {
                                    // Merges the articles of each kept grouping and skips codes
                                    // already collected, so an article in two groupings appears
                                    // once.
                                    articleEntities.AddRange(ArticleBusinessModel.GetAllByCodeRegroupementArticleAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), regroupementarticleentity.Code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus).Where(item1 => !articleEntities.Select(item2 => item2.Code).Contains(item1.Code)));
                                }

                                break;

                            case "REGROUPEMENTFAMILLE":

                                articleEntities = ArticleBusinessModel.GetAllByCodeRegroupementFamilleAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), _code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                break;

                            case "FAMILLE":

                                articleEntities = ArticleBusinessModel.GetAllByCodeFamilleAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), _code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                break;

                            case "NOUVEAUTES":

                                // Mises en avant are fetched with the client's warehouse,
                                // professional category, tariff and code, then kept when active
                                // today and of TypeFichier "ARTICLE"; each one's CodeFichier is an
                                // article code.
                                List<MiseEnAvantEntity> miseenavantentities = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.CodeEntrepot, AppEnvironment.Instance.Client.CodeCategorieProfessionnelle, AppEnvironment.Instance.Client.CodeTarif, AppEnvironment.Instance.Client.Code).Where(item => (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut) <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin) >= DateTime.Now.Date) && item.TypeFichier == "ARTICLE").ToList();

                                foreach (MiseEnAvantEntity nouveaute in miseenavantentities)
                                {
                                    // Each article is fetched once even when several mises en
                                    // avant point to it, and a null result is skipped.
                                    if (articleEntities.Where(item => item.Code == nouveaute.CodeFichier).FirstOrDefault() == null)
                                    {
                                        ArticleEntity articleentity = ArticleBusinessModel.GetByCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), nouveaute.CodeFichier, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                        if (articleentity != null)
                                        {
                                            articleEntities.Add(articleentity);
                                        }
                                    }
                                }

                                break;

                            case "FAVORIS":

                                articleEntities = ArticleBusinessModel.GetAllFavoriByCodeClientAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                break;

                            case "PROMOS":

                                // The PROMOS source depends on the mise en avant's TypeFichier:
                                // either a promotion record or a quantity-discount record, found
                                // by CodeFichier. Any other TypeFichier leaves the list empty.
                                switch (MiseEnAvant.TypeFichier)
                                {
                                    case "PROMO":
                                        PromotionEntity promotionentity = PromotionBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), MiseEnAvant.CodeFichier);

                                        articleEntities = ArticleBusinessModel.GetAllByCodePromotionAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), promotionentity.Code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                        break;

                                    case "REMQTE":
                                        RemiseQuantitativeEntity remisequantitativeentity = RemiseQuantitativeBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), MiseEnAvant.CodeFichier);

                                        articleEntities = ArticleBusinessModel.GetAllByCodeRemiseQuantitativeAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), remisequantitativeentity.Code, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                        break;
                                }
                                break;

                            default:

                                // TOUSARTICLES, RECHERCHE and any unmatched type list every
                                // article of the client's warehouse; RechercheCatalogue applies
                                // the search text later.
                                articleEntities = ArticleBusinessModel.GetAllByCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus);

                                break;
                        }

                        // Articles with Statut "T" are dropped, unless the user's AfficheArticlesT
                        // is "O". In that case such an article stays only when the client has a
                        // type "C" favori for it, which costs one database lookup per "T" article.
                        if (!string.IsNullOrWhiteSpace(Utilisateur.AfficheArticlesT) && Utilisateur.AfficheArticlesT.Equals("O"))
                        {
                            articleEntities = articleEntities.Where(item => !item.Statut.Equals("T") || (item.Statut.Equals("T") && ArticleFavoriBusinessModel.GetByCodeArticleAndCodeClientAndTypeFavori(AppEnvironment.Instance.GetProfileDatabaseFile(), item.Code, AppEnvironment.Instance.Client.Code, "C") != null)).ToList();
                        }
                        else
                        {
                            articleEntities = articleEntities.Where(item => !item.Statut.Equals("T")).ToList();
                        }

                        // Client-specific article rules. When the client has none, every article
                        // is kept; otherwise each article is joined to its regroupement famille
                        // and kept by the rule below.
                        List<ArticleClientEntity> articlesclient = ArticleClientBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);

                        if (articlesclient.Any())
                        {
                            List<RegroupementFamilleEntity> regroupementfamilleentities = RegroupementFamilleBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile());

                            // This is an inner join, so articles whose CodeRegroupementFamille
                            // matches no grouping are dropped. An article is kept when its
                            // grouping's ConditionsSpecifiquesClient is null or "N", or when it is
                            // "O" and a client rule with a positive code matches the article's
                            // code, supplier, drinks grouping, famille or famille grouping. Any
                            // other value excludes the article. Example: with flag "O" and a
                            // single rule carrying only CodeFamille 12, articles of famille 12 in
                            // that grouping stay and the rest go.
                            _articlelist = (from b in
                                                (from article in articleEntities
                                                 join rgptfamille in regroupementfamilleentities on article.CodeRegroupementFamille equals rgptfamille.Code
                                                 select new { article, rgptfamille })
                                            where
                                            (
                                                    !((b.rgptfamille.ConditionsSpecifiquesClient ?? "N").Equals("N")) &&
                                                    (b.rgptfamille.ConditionsSpecifiquesClient ?? "N").Equals("O") &&
                                                    (
                                                        articlesclient.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(b.article.Code) ||
                                                        articlesclient.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(b.article.CodeFournisseur) ||
                                                        articlesclient.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(b.article.CodeRegroupementBoissons) ||
                                                        articlesclient.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(b.article.CodeFamille) ||
                                                        articlesclient.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(b.article.CodeRegroupementFamille)
                                                    )
                                                ) || (b.rgptfamille.ConditionsSpecifiquesClient ?? "N").Equals("N") // Pas de conditions spécifiques sur le regroupement famille => Sélectionné
                                            select new ArticleViewModelWrapper(b.article)).ToList();
                        }
                        else
                        {
                            _articlelist = articleEntities.Select(item => new ArticleViewModelWrapper(item)).ToList();
                        }
                    }

                    // Filter choices are built from the full list, before any filter or search,
                    // and only when FiltreSelected is null. A sort or filter reload therefore
                    // keeps the user's current choices.
                    LoadFiltres(_articlelist);

                    // Cancellation is checked between stages so a superseded load stops early; the
                    // resulting OperationCanceledException is swallowed below.
                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // FiltrerCatalogue and RechercheCatalogue only compose lazy Where clauses. The
                    // filtering actually runs when Any and the ToList after TrierCatalogue
                    // enumerate the query.
                    IEnumerable<ArticleViewModelWrapper> query = FiltrerCatalogue(_articlelist);

                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    query = RechercheCatalogue(query);

                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // An empty result skips sorting and paging and goes straight to the empty
                    // state.
                    if (query.Any())
                    {
                        groupedarticles = TrierCatalogue(query).ToList();

                        _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                        // Rewinds the paging cursor to the first article of the first group, then
                        // reveals the first batch of 20, still on this background task.
                        _currentGroupIndex = 0;

                        _currentArticleIndex = 0;

                        _lastGroup = null;

                        LoadMore(20);

                        // This is posted after LoadMore's additions. If none of the matched
                        // articles passed LoadMore's price and promotion checks, GroupedArticles
                        // holds no group and the empty state is shown even though the query
                        // matched.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (GroupedArticles.Any())
                            {
                                IsLoading = false;

                                IsEmpty = false;

                                IsFull = true;
                            }
                            else
                            {
                                IsLoading = false;

                                IsEmpty = true;

                                IsFull = false;
                            }
                        });
                    }
                    else
                    {
                        // An empty list rather than null, so a later LoadMoreCommand loops over
                        // nothing.
                        groupedarticles = new List<Grouping<string, ArticleViewModelWrapper>>();

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsLoading = false;

                            IsEmpty = true;

                            IsFull = false;
                        });
                    }
                }
                catch (TaskCanceledException)
                {

                }
                catch (OperationCanceledException)
                {

                }
                catch (Exception e)
                {
                    // Any other failure is logged to the console and shown as an empty catalogue.
                    // Cancellations above end silently, leaving the flags for the newer Load to
                    // set.
                    System.Console.WriteLine(e.Message);

                    System.Console.WriteLine(e.StackTrace);

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        IsLoading = false;

                        IsEmpty = true;

                        IsFull = false;
                    });
                }
            });
        }

        /// <summary>
        /// Reveals up to nbArticles more articles from groupedarticles, resuming at the saved
        /// cursor. Each examined article is priced, and only those with a positive price that pass
        /// the promotion checks are added and counted, so one call may scan far more than
        /// nbArticles entries. Example with 20 and groups of 15 and 10, all shown: the first call
        /// adds 15 then 5 and stops with _currentGroupIndex 1 and _currentArticleIndex 5. The next
        /// call reuses _lastGroup for that key and continues at article 5.
        /// </summary>
        private void LoadMore(int nbArticles)
        {
            if (!_isBusy)
            {
                _isBusy = true;

                Chiffrage chiffrage = new Chiffrage(Chiffrage.Instance);

                int count = 0;

                for (int index1 = _currentGroupIndex; index1 < groupedarticles.Count; index1++)
                {
                    // A fresh display group is made for each source group, unless the previous
                    // batch already created the group for this key; in that case that instance is
                    // continued.
                    Grouping<string, ArticleViewModelWrapper> group = new Grouping<string, ArticleViewModelWrapper>(groupedarticles[index1].Key);

                    if (_lastGroup != null && _lastGroup.Key == groupedarticles[index1].Key)
                    {
                        group = _lastGroup;
                    }

                    for (int index2 = _currentArticleIndex; index2 < groupedarticles[index1].Count; index2++)
                    {
                        // Stops before handling this article. The cursor still points at it,
                        // because _currentArticleIndex is only advanced after an article is
                        // handled.
                        if (count >= nbArticles)
                        {
                            _isBusy = false;
                            return;
                        }

                        // Prices are computed only for articles that paging reaches. PrixVenteHT
                        // and PrixVenteTTC are written back onto the shared wrapper, so they
                        // remain on it across reloads.
                        PrixArticle prixarticle = Chiffrage.Instance.CalculePrixArticle(groupedarticles[index1][index2], "", 0, 0, false, "", null, null);

                        groupedarticles[index1][index2].PrixVenteHT = prixarticle.PrixVenteHT;

                        groupedarticles[index1][index2].PrixVenteTTC = prixarticle.PrixVenteTTC;

                        // Marks the wrapper as promoted when the price came from type "P" with a
                        // promotion mise en avant, or from type "Q" with a quantity-discount one.
                        if (prixarticle.TypePrix == "P" && prixarticle.MiseEnAvantPromotion != null)
                        {
                            groupedarticles[index1][index2].IsMisEnAvantPromotion = true;
                        }
                        else if (prixarticle.TypePrix == "Q" && prixarticle.MiseEnAvantRemiseQuantitative != null)
                        {
                            groupedarticles[index1][index2].IsMisEnAvantRemiseQuantitative = true;
                        }

                        // Articles without a positive price are skipped and not counted.
                        if (groupedarticles[index1][index2].PrixVenteHT > 0)
                        {
                            // In PROMOS mode, an article is kept only when its computed price came
                            // from this screen's own mise en avant, compared on Code with the
                            // promotion or quantity discount the pricing returned; other modes
                            // skip this check. Example: an article listed in one promotion but
                            // priced through another is left out.
                            if ((_type.Equals("PROMOS") && MiseEnAvant.TypeFichier.Equals("PROMO") && MiseEnAvant.Code == prixarticle.MiseEnAvantPromotion?.Code) || (_type.Equals("PROMOS") && MiseEnAvant.TypeFichier.Equals("REMQTE") && MiseEnAvant.Code == prixarticle.MiseEnAvantRemiseQuantitative?.Code) || !(_type.Equals("PROMOS")))
                            {
                                // When the filter asks for promotions only, the price type must be
                                // "P" or "Q".
                                if (!FiltreSelected.PromotionsUniquement || (FiltreSelected.PromotionsUniquement && (prixarticle.TypePrix == "P" || prixarticle.TypePrix == "Q")))
                                {
                                    // The first article goes into the group before the group is
                                    // posted, so a new group reaches GroupedArticles with one
                                    // article already in it. Later articles are appended on the
                                    // main thread because the group may already be bound.
                                    if (!group.Any())
                                    {
                                        group.Add(groupedarticles[index1][index2]);

                                        _lastGroup = group;

                                        Grouping<string, ArticleViewModelWrapper> newgroup = group;

                                        // Captures the collection that is current now. If a newer
                                        // Load replaces GroupedArticles before the main thread
                                        // runs this, the group goes into the old, discarded
                                        // collection.
                                        ObservableCollection<Grouping<string, ArticleViewModelWrapper>> targetgroups = GroupedArticles;

                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            targetgroups.Add(newgroup);
                                        });
                                    }
                                    else
                                    {
                                        ArticleViewModelWrapper newarticle = groupedarticles[index1][index2];

                                        Device.BeginInvokeOnMainThread(() =>
                                        {
                                            group.Add(newarticle);
                                        });
                                    }

                                    count++;
                                }
                            }
                        }

                        // Checked after each examined article, so a cancelled batch stops within
                        // one article; the next Load resets the cursor anyway.
                        _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                        _currentArticleIndex = index2 + 1;
                    }

                    // A finished group resets the article index and moves the group index on, so
                    // the next call starts at the next group's first article.
                    _currentArticleIndex = 0;

                    _currentGroupIndex = index1 + 1;

                }

                // Reached when groupedarticles is exhausted; later calls find nothing left and
                // return without adding.
                _isBusy = false;
            }
        }

        private bool _isLoading;
        /// <summary>
        /// Load sets IsLoading, IsEmpty and IsFull together, and in each setting exactly one of
        /// them is true.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        private bool _IsEmpty;
        public bool IsEmpty
        {
            get => _IsEmpty;
            set
            {
                _IsEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        private bool _IsFull;
        public bool IsFull
        {
            get => _IsFull;
            set
            {
                _IsFull = value;
                RaisePropertyChanged("IsFull");
            }
        }

        private ObservableCollection<Grouping<string, ArticleViewModelWrapper>> _groupedArticles;
        /// <summary>
        /// Bound list of display groups. Load replaces the whole instance on each reload, and
        /// LoadMore appends to it through the main thread.
        /// </summary>
        public ObservableCollection<Grouping<string, ArticleViewModelWrapper>> GroupedArticles
        {
            get => _groupedArticles;
            set
            {
                _groupedArticles = value;
                RaisePropertyChanged("GroupedArticles");
            }
        }

        /// <summary>
        /// Builds the filter choices from the given articles, but only when FiltreSelected is null;
        /// otherwise the current filter is left untouched. Each list holds only values present in
        /// the articles. A list with a single entry is preselected, which also makes
        /// FiltrerCatalogue narrow by that value.
        /// </summary>
        private void LoadFiltres(IEnumerable<ArticleViewModelWrapper> articles)
        {
            if (FiltreSelected == null)
            {
                FiltreSelected = new FiltreArticle();

                FiltreSelected.RgptFamilles = new List<CocktailApp.Model.Interfaces.IRegroupementFamille>();

                List<RegroupementFamilleEntity> rgptfamilleentities = new List<RegroupementFamilleEntity>();

                // Regroupements famille, and familles below, are taken from the database in its
                // order and kept when at least one article uses their code.
                foreach (RegroupementFamilleEntity rgptFamilleEntity in RegroupementFamilleBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()))
                {
                    if (articles.Any(item => item.CodeRegroupementFamille == rgptFamilleEntity.Code))
                    {
                        FiltreSelected.RgptFamilles.Add(new RegroupementFamilleEntity() { Code = rgptFamilleEntity.Code, Libelle = rgptFamilleEntity.Libelle });
                    }
                }

                if (FiltreSelected.RgptFamilles.Count == 1)
                {
                    FiltreSelected.RgptFamilleSelected = FiltreSelected.RgptFamilles.FirstOrDefault();
                }

                FiltreSelected.Familles = new List<CocktailApp.Model.Interfaces.IFamille>();

                List<FamilleEntity> familleentities = new List<FamilleEntity>();

                foreach (FamilleEntity familleEntity in FamilleBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()))
                {
                    if (articles.Any(item => item.CodeFamille == familleEntity.Code))
                    {
                        FiltreSelected.Familles.Add(new FamilleEntity() { Code = familleEntity.Code, Libelle = familleEntity.Libelle, CodeRgptFamille = familleEntity.CodeRgptFamille });
                    }
                }

                if (FiltreSelected.Familles.Count == 1)
                {
                    FiltreSelected.FamilleSelected = FiltreSelected.Familles.FirstOrDefault();
                }

                // Range bounds start at the observed extremes, so FiltrerCatalogue ignores a range
                // until the user moves a bound. With no articles, the range fields keep their
                // initial FiltreArticle values.
                if (articles.Any())
                {
                    FiltreSelected.VolumeAlcoolMin = articles.Min(item => item.VolumeAlcool);

                    FiltreSelected.VolumeAlcoolLower = FiltreSelected.VolumeAlcoolMin;

                    FiltreSelected.VolumeAlcoolMax = articles.Max(item => item.VolumeAlcool);

                    FiltreSelected.VolumeAlcoolUpper = FiltreSelected.VolumeAlcoolMax;

                    FiltreSelected.ContenanceMin = articles.Min(item => item.Contenance);

                    FiltreSelected.ContenanceLower = FiltreSelected.ContenanceMin;

                    FiltreSelected.ContenanceMax = articles.Max(item => item.Contenance);

                    FiltreSelected.ContenanceUpper = FiltreSelected.ContenanceMax;
                }

                FiltreSelected.Couleurs = new List<Couleur>();

                // Colours are distinct code-and-label pairs in order of first appearance, and code
                // 0 is labelled "AUCUNE". Two labels for one code give two entries.
                FiltreSelected.Couleurs = articles.GroupBy(item => new { item.CodeCouleur, item.LibelleCouleur }).Select(item => new Couleur { Code = item.Key.CodeCouleur, Libelle = item.Key.CodeCouleur == 0 ? "AUCUNE" : item.Key.LibelleCouleur }).ToList();

                if (FiltreSelected.Couleurs.Count == 1)
                {
                    FiltreSelected.CouleurSelected = FiltreSelected.Couleurs.FirstOrDefault();
                }

                FiltreSelected.Millesimes = new List<Millesime>();

                // Vintages are the distinct years in ascending order, with 0 labelled "AUCUN".
                foreach (int annee in articles.Select(item => item.AnneeMillesime).Distinct().OrderBy(item => item))
                {
                    FiltreSelected.Millesimes.Add(new Millesime { Annee = annee, Libelle = annee == 0 ? "AUCUN" : annee.ToString() });
                }

                if (FiltreSelected.Millesimes.Count == 1)
                {
                    FiltreSelected.MillesimeSelected = FiltreSelected.Millesimes.FirstOrDefault();
                }

                FiltreSelected.PromotionsUniquement = false;
            }
        }

        /// <summary>
        /// Narrows the articles by every active filter choice using lazy Where clauses. The lambdas
        /// read FiltreSelected when the query is enumerated, not when it is built. A range filter
        /// is added only if a bound differs from its extreme. Example: with VolumeAlcoolMin 5 and
        /// Max 40, bounds of 5 and 40 add nothing, while a Lower of 12 keeps articles from 12 to 40
        /// inclusive.
        /// </summary>
        private IEnumerable<ArticleViewModelWrapper> FiltrerCatalogue(IEnumerable<ArticleViewModelWrapper> articles)
        {
            IEnumerable<ArticleViewModelWrapper> query = articles;

            if (FiltreSelected.RgptFamilleSelected != null)
            {
                query = query.Where(item => item.CodeRegroupementFamille == FiltreSelected.RgptFamilleSelected.Code);
            }

            if (FiltreSelected.FamilleSelected != null)
            {
                query = query.Where(item => item.CodeFamille == FiltreSelected.FamilleSelected.Code);
            }

            if ((FiltreSelected.VolumeAlcoolLower != FiltreSelected.VolumeAlcoolMin) || (FiltreSelected.VolumeAlcoolUpper != FiltreSelected.VolumeAlcoolMax))
            {
                query = query.Where(item => item.VolumeAlcool >= FiltreSelected.VolumeAlcoolLower && item.VolumeAlcool <= FiltreSelected.VolumeAlcoolUpper);
            }

            if ((FiltreSelected.ContenanceLower != FiltreSelected.ContenanceMin) || (FiltreSelected.ContenanceUpper != FiltreSelected.ContenanceMax))
            {
                query = query.Where(item => item.Contenance >= FiltreSelected.ContenanceLower && item.Contenance <= FiltreSelected.ContenanceUpper);
            }

            if (FiltreSelected.CouleurSelected != null)
            {
                query = query.Where(item => item.CodeCouleur == FiltreSelected.CouleurSelected.Code);
            }

            if (FiltreSelected.MillesimeSelected != null)
            {
                query = query.Where(item => item.AnneeMillesime == FiltreSelected.MillesimeSelected.Annee);
            }

            return query;
        }

        private IEnumerable<ArticleViewModelWrapper> RechercheCatalogue(IEnumerable<ArticleViewModelWrapper> query)
        {
            // Null or empty text leaves the query unchanged.
            if (!String.IsNullOrEmpty(RechercheText))
            {
                // The text is stripped of diacritics, lower-cased and split on single spaces. Each
                // word adds a Where, so an article must match every word, and a word matches when
                // any listed field contains it. Repeated spaces produce empty words, which every
                // string contains, so "vin  rouge" behaves like "vin rouge".
                String[] motsIn = RechercheText.RemoveDiacritics().ToLower().Split(' ');

                foreach (String word in motsIn)
                {
                    // Each loop iteration captures its own word, so the deferred clauses keep
                    // distinct words when enumerated later.
                    query = query.Where(item => item.NormalizedDesignation.Contains(word) || item.NormalizedDesignationComplementaire.Contains(word) || item.Famille.NormalizedLibelle.Contains(word) || item.RegroupementFamille.NormalizedLibelle.Contains(word) || item.GroupedCouleur.ToLower().Contains(word) || item.AnneeMillesime.ToString().Contains(word) || item.Hashtags.Contains(word) || item.NormalizedMotDirecteur.Contains(word));
                }
            }

            return query;
        }

        /// <summary>
        /// Sorts by the chosen criterion and groups by a display key that matches it. LINQ GroupBy
        /// keeps groups in the order their keys first appear and keeps the sorted order inside each
        /// group, so the groups come out in sort order. Unknown sort types fall back to the name
        /// sort.
        /// </summary>
        private IEnumerable<Grouping<string, ArticleViewModelWrapper>> TrierCatalogue(IEnumerable<ArticleViewModelWrapper> query)
        {
            IEnumerable<Grouping<string, ArticleViewModelWrapper>> query2;

            switch (TriSelected.TypeTri)
            {
                case TriArticle.TypeTriArticle.NameAsc:

                    query2 = from article in query
                             orderby article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedDesignation
                             group article by article.GroupedDesignation into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);


                    break;

                case TriArticle.TypeTriArticle.NameDsc:

                    query2 = from article in query
                             orderby article.GroupedDesignation descending,
                             article.NormalizedDesignation descending,
                             article.NormalizedDesignationComplementaire descending,
                             article.GroupedDesignation descending
                             group article by article.GroupedDesignation into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.PriceAsc:

                    // Price order sorts on PrixVenteHT and groups on GroupedPrix; ties fall back
                    // to designation order.
                    query2 = from article in query
                             orderby article.PrixVenteHT,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedPrix
                             group article by article.GroupedPrix into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.PriceDsc:

                    query2 = from article in query
                             orderby article.PrixVenteHT descending,
                             article.GroupedDesignation descending,
                             article.NormalizedDesignation descending,
                             article.NormalizedDesignationComplementaire descending,
                             article.GroupedPrix descending
                             group article by article.GroupedPrix into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.Promo:

                    // Promo ordering and grouping are the same as the ascending name sort.
                    query2 = from article in query
                             orderby article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedDesignation
                             group article by article.GroupedDesignation into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.Famille:

                    // This is an inner join with FiltreSelected.Familles, so articles whose
                    // famille is not in that list are left out. Groups are ordered by famille code
                    // and headed by the famille's Libelle.
                    query2 = from b in (from article in query
                                        join famille in FiltreSelected.Familles on article.CodeFamille equals famille.Code
                                        select new { article, famille })
                             orderby b.famille.Code,
                             b.famille.Libelle,
                             b.article.GroupedDesignation,
                             b.article.NormalizedDesignation,
                             b.article.NormalizedDesignationComplementaire
                             group b.article by b.famille.Libelle into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.VolumeAlcoolAsc:

                    query2 = from article in query
                             orderby article.VolumeAlcool,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedVolumeAlcool
                             group article by article.GroupedVolumeAlcool into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.VolumeAlcoolDsc:

                    query2 = from article in query
                             orderby article.VolumeAlcool descending,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedVolumeAlcool
                             group article by article.GroupedVolumeAlcool into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.ContenanceAsc:

                    query2 = from article in query
                             orderby article.Contenance,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedContenance
                             group article by article.GroupedContenance into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.ContenanceDsc:

                    query2 = from article in query
                             orderby article.Contenance descending,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedContenance
                             group article by article.GroupedContenance into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.Couleur:

                    query2 = from article in query
                             orderby article.GroupedCouleur,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedCouleur
                             group article by article.GroupedCouleur into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.MillesimeAsc:

                    query2 = from article in query
                             orderby article.AnneeMillesime,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedAnneeMillesime
                             group article by article.GroupedAnneeMillesime into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.MillesimeDsc:

                    query2 = from article in query
                             orderby article.AnneeMillesime descending,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedAnneeMillesime
                             group article by article.GroupedAnneeMillesime into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                case TriArticle.TypeTriArticle.Nouveaute:

                    // New items come first: articles with IsMisEnAvantArticle true, then by mise
                    // en avant priority and latest start date. Articles without a mise en avant
                    // have null values for those two keys.
                    query2 = from article in query
                             orderby article.IsMisEnAvantArticle descending,
                             article.MiseEnAvantArticle?.Priorite,
                             article.MiseEnAvantArticle?.DateDebut descending,
                             article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedIsMisEnAvantArticle
                             group article by article.GroupedIsMisEnAvantArticle into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;

                default:

                    query2 = from article in query
                             orderby article.GroupedDesignation,
                             article.NormalizedDesignation,
                             article.NormalizedDesignationComplementaire,
                             article.GroupedDesignation
                             group article by article.GroupedDesignation into groupedArticle
                             select new Grouping<string, ArticleViewModelWrapper>(groupedArticle.Key, groupedArticle);

                    break;
            }

            return query2;
        }

        /// <summary>
        /// Opens the sort popup preset to the current sort; a choice there calls
        /// TrierViewModel_OnSelected.
        /// </summary>
        public async Task DoTri()
        {
            TrierView trierView = new TrierView(TriSelected);

            (trierView.BindingContext as TrierViewModel).OnSelected += TrierViewModel_OnSelected;

            await _navigation.PushPopupAsync(trierView);
        }

        /// <summary>
        /// Applies the new sort to the cached list without requerying, then raises OnTriSelected
        /// while the reload runs in the background.
        /// </summary>
        private void TrierViewModel_OnSelected(object sender, TriArticle triArticle)
        {
            TriSelected = triArticle;

            Load(false);

            FireTriSelectedEvent(triArticle);
        }

        private TriArticle _triSelected;
        public TriArticle TriSelected
        {
            get => _triSelected;
            set
            {
                _triSelected = value;

                RaisePropertyChanged("TriSelected");
            }
        }

        /// <summary>
        /// Does nothing until the first load has built FiltreSelected. The view is given the
        /// current filter and reports the edited one back through FiltrerViewModel_OnSelected.
        /// </summary>
        public async Task DoFiltre()
        {
            if (FiltreSelected != null)
            {
                FiltrerView filtrerView = new FiltrerView(FiltreSelected);

                (filtrerView.BindingContext as FiltrerViewModel).OnSelected += FiltrerViewModel_OnSelected;

                await Task.Run(() =>
                {
                    GoToSpecificView(filtrerView);
                });
            }
        }

        private void FiltrerViewModel_OnSelected(object sender, FiltreArticle filtreArticle)
        {
            // Replaces the filter and reloads from the cached list. Because FiltreSelected is no
            // longer null, LoadFiltres keeps these choices.
            FiltreSelected = filtreArticle;

            Load(false);

            FireFiltreSelected(filtreArticle);
        }

        /// <summary>
        /// Switches the screen into search mode. Clearing FiltreSelected makes the requery rebuild
        /// the filter choices from the search results, and the default branch of Load fetches all
        /// warehouse articles before the text is applied.
        /// </summary>
        public void DoLoupe(string text)
        {
            _type = "RECHERCHE";

            RechercheText = text;

            ViewTitle = "RESULTATS DE RECHERCHE";

            FiltreSelected = null;

            Load(true);
        }

        private void FireTriSelectedEvent(TriArticle triArticle)
        {
            OnTriSelected?.Invoke(this, triArticle);
        }

        private void FireFiltreSelected(FiltreArticle filtreArticle)
        {
            OnFiltreSelected?.Invoke(this, filtreArticle);
        }

        private ArticleViewModelWrapper _articleSelected;
        /// <summary>
        /// Selecting an article opens its detail view. The property is then set back to null and
        /// announced again, so the bound selection is cleared and the same article can be chosen
        /// again. A null value is ignored, so the reset itself does not navigate.
        /// </summary>
        public ArticleViewModelWrapper ArticleSelected
        {
            get => _articleSelected;
            set
            {
                if (value != null)
                {
                    _articleSelected = value;

                    RaisePropertyChanged("ArticleSelected");

                    GoToSpecificView(new ArticleView(_articleSelected.Code));

                    _articleSelected = null;

                    RaisePropertyChanged("ArticleSelected");
                }
            }
        }

        private FiltreArticle _filtreSelected;
        /// <summary>
        /// Null means no filter has been built yet; Load's LoadFiltres step then builds one, and
        /// DoFiltre does nothing.
        /// </summary>
        public FiltreArticle FiltreSelected
        {
            get => _filtreSelected;
            set
            {
                _filtreSelected = value;

                RaisePropertyChanged("FiltreSelected");
            }
        }

        private UtilisateurViewModelWrapper _Utilisateur;
        public UtilisateurViewModelWrapper Utilisateur
        {
            get => _Utilisateur;
            set
            {
                _Utilisateur = value;

                RaisePropertyChanged("Utilisateur");
            }
        }

        private ClientViewModelWrapper _Client;
        public ClientViewModelWrapper Client
        {
            get => _Client;
            set
            {
                _Client = value;

                RaisePropertyChanged("Client");
            }
        }

        private MiseEnAvantViewModelWrapper _MiseEnAvant;
        /// <summary>
        /// Set only by the PROMOS constructor and null otherwise. It is read by the PROMOS branches
        /// of Load and LoadMore and by MiseEnAvantCommand.
        /// </summary>
        public MiseEnAvantViewModelWrapper MiseEnAvant
        {
            get => _MiseEnAvant;
            set
            {
                _MiseEnAvant = value;

                RaisePropertyChanged("MiseEnAvant");
            }
        }

        private bool _IsMisEnAvant;
        public bool IsMisEnAvant
        {
            get => _IsMisEnAvant;
            set
            {
                _IsMisEnAvant = value;

                RaisePropertyChanged("IsMisEnAvant");
            }
        }

        private ICommand _CaddyCommand;
        /// <summary>
        /// Created on first access and reused afterwards, as are the other commands below.
        /// </summary>
        public ICommand CaddyCommand => _CaddyCommand ?? (_CaddyCommand = new RelayCommand(DoCaddyCommand));

        private void DoCaddyCommand(object param)
        {
            // Reloads the article from the database by the code of the tapped item, then opens the
            // add-to-basket view on this fresh wrapper, passing "CATALOGUE".
            ArticleViewModelWrapper article = new ArticleViewModelWrapper(ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), ((CocktailApp.Model.Interfaces.IArticle)param).Code));

            GoToSpecificView(new AjoutArticlePanierView("CATALOGUE", article));
        }

        private ICommand _ArticleCommand;
        public ICommand ArticleCommand => _ArticleCommand ?? (_ArticleCommand = new RelayCommand(DoArticleCommand));

        private void DoArticleCommand(object param)
        {
            GoToSpecificView(new ArticleView((param as ArticleViewModelWrapper).Code));
        }

        private ICommand _LoadMoreCommand;
        public ICommand LoadMoreCommand => _LoadMoreCommand ?? (_LoadMoreCommand = new RelayCommand(DoLoadMoreCommand));

        private void DoLoadMoreCommand(object param)
        {
            // Reveals the next 20 articles on a background task. The task is stored so Load can
            // wait for it. A call made while another batch is running returns at once through
            // _isBusy, and any exception, cancellation included, is swallowed.
            _loadingMoreTask = Task.Run(() =>
            {
                try
                {
                    LoadMore(20);
                }
                catch (TaskCanceledException)
                {

                }
                catch (OperationCanceledException)
                {

                }
                catch (Exception)
                {

                }
            });
        }

        private ICommand _MiseEnAvantCommand;
        public ICommand MiseEnAvantCommand => _MiseEnAvantCommand ?? (_MiseEnAvantCommand = new RelayCommand(DoMiseEnAvantCommandAsync));

        private async void DoMiseEnAvantCommandAsync(object param)
        {
            // Opens the image carousel popup for this screen's mise en avant, identified by
            // "WEBMEA" and its Code.
            CarouselImageView carouselImageView = new CarouselImageView("WEBMEA", MiseEnAvant.Code);

            await _navigation.PushPopupAsync(carouselImageView);
        }
    }
}
