/*
 * Loads one article by its code from the profile database and exposes it for binding, together
 * with its computed prices, any promotion highlight, which packaging units may be shown, whether
 * adding to the cart is allowed, and whether pictures or documents exist. The constructor calls
 * Load, which reads the article at once and then starts two background tasks. One task fills the
 * specification. The other prices the article, sets the flags and clears IsLoading on the main
 * thread. Returning to the page fires GoingBackToViewEvent, which reruns Load. The commands open
 * other pages or popups for the same article code.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    /// <summary>
    /// Relies on its base for ViewTitle, GoingBackToViewEvent, GoToSpecificView and
    /// RaisePropertyChanged, none of which is declared in this class.
    /// </summary>
    public class ArticleViewModel : StackViewModel
    {
        /// <summary>
        /// Used only to push popups. Full page changes go through GoToSpecificView instead.
        /// </summary>
        readonly INavigation _navigation;
        /// <summary>
        /// Rebuilt on every Load with the article's image records whose extension is a known
        /// document type.
        /// </summary>
        List<ImageViewModelWrapper> pdflist;
        private ArticleViewModelWrapper _article;
        private UtilisateurViewModelWrapper _Utilisateur;
        private ClientViewModelWrapper _Client;
        /// <summary>
        /// The five unit flags are set by Load from the article's packaging quantities and the
        /// user's unit authorisation.
        /// </summary>
        private bool _IsUniteConsoVisible;
        private bool _IsUniteVenteVisible;
        private bool _IsUnitePaletteVisible;
        private bool _IsUniteDivers1Visible;
        private bool _IsUniteDivers2Visible;
        private bool _IsImageVisible;
        private bool _IsPdfVisible;
        private MiseEnAvantViewModelWrapper _MiseEnAvantPromo;
        private bool _IsMisEnAvantPromo;
        /// <summary>
        /// True when the current client may add this article to the cart, decided in Load from the
        /// client-specific article rules.
        /// </summary>
        private bool _AfficheAjoutPanier;
        private ArticleSpecificationViewModelWrapper _ArticleSpecification;
        private bool _IsLoading;


        public ArticleViewModel(INavigation navigation, int code)
        {
            _navigation = navigation;
            ViewTitle = "PRODUIT";
            // Load returns before its background work ends, so the page first shows empty values
            // and fills in through change notifications.
            Load(code);
            // Subscribed after the first Load, so each return to this view reloads the article
            // from Article.Code.
            GoingBackToViewEvent += ArticleViewModel_GoingBackToViewEvent;
        }

        private void Load(int code)
        {
            // Set on the calling thread before any task starts. The second task clears it in its
            // finally block.
            IsLoading = true;
            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);
            Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);
            // Read synchronously so that both tasks below work on the same entity.
            ArticleEntity article = ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), code);
            // Gives bindings an empty specification until the first task replaces it. If the
            // article has no specification record, this empty one stays.
            ArticleSpecification = new ArticleSpecificationViewModelWrapper();
            Task.Run(() =>
            {
                ArticleSpecificationEntity specificationEntity = ArticleSpecificationBusinessModel.GetByCodeArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), article.Code);
                if (specificationEntity != null)
                {
                    // The wrapper receives the TextColor1 colour from the application resources
                    // and a "12px" size.
                    ArticleSpecification = new ArticleSpecificationViewModelWrapper(specificationEntity, (Color)Xamarin.Forms.Application.Current.Resources["TextColor1"], "12px");
               }
            });
            // Runs alongside the specification task with no ordering between the two.
            Task.Run(() =>
            {
                try
                {
                // The setter raises a change at once, before prices and flags are filled in.
                Article = new ArticleViewModelWrapper(article);
                PrixArticle prix = Chiffrage.Instance.CalculePrixArticle(Article);
                Article.PrixVenteHT = prix.PrixVenteHT;
                Article.PrixVenteTTC = prix.PrixVenteTTC;
                // Only the flag is reset on a reload. MiseEnAvantPromo keeps any earlier value
                // when no promotion applies now.
                IsMisEnAvantPromo = false;
                // A price type of "P" with a promotion object, or "Q" with a quantity-discount
                // object, marks the article and builds MiseEnAvantPromo. Any other type, or a
                // missing object, leaves IsMisEnAvantPromo false.
                if (prix.TypePrix == "P" && prix.MiseEnAvantPromotion != null)
                {
                    Article.IsMisEnAvantPromotion = true;
                    MiseEnAvantPromo = new MiseEnAvantViewModelWrapper(prix.MiseEnAvantPromotion);
                    IsMisEnAvantPromo = true;
                }
                else if (prix.TypePrix == "Q" && prix.MiseEnAvantRemiseQuantitative != null)
                {
                    Article.IsMisEnAvantRemiseQuantitative = true;
                    MiseEnAvantPromo = new MiseEnAvantViewModelWrapper(prix.MiseEnAvantRemiseQuantitative);
                    IsMisEnAvantPromo = true;
                }
                // Collects unit labels already shown so that a label repeated on a later unit is
                // hidden. For example, if both UniteVente and UnitePalette are "CAR" with
                // quantities above 0, only the sales unit becomes visible.
                List<string> listunites = new List<string>();
                // All flags start false on each Load so that a reload cannot keep a unit from
                // before.
                IsUniteConsoVisible = IsUniteVenteVisible = IsUnitePaletteVisible = IsUniteDivers1Visible = IsUniteDivers2Visible = false;
                if (Article.CdtUniteConso > 0 && !listunites.Contains(Article.UniteConso))
                {
                    // The consumption unit appears only when AutorisationChoixUnite is "T", and a
                    // null value counts as "T".
                    if ((Utilisateur.AutorisationChoixUnite ?? "T").Equals("T"))
                    {
                        listunites.Add(Article.UniteConso);
                        IsUniteConsoVisible = true;
                    }
                }
                // The sales unit has no authorisation check. It shows whenever its quantity is
                // above 0 and its label is new.
                if (Article.CdtUniteVente > 0 && !listunites.Contains(Article.UniteVente))
                {
                    listunites.Add(Article.UniteVente);
                    IsUniteVenteVisible = true;
                }
                if (Article.CdtUnitePalette > 0 && !listunites.Contains(Article.UnitePalette))
                {
                    // Palette and the two extra units are hidden only when the authorisation is
                    // "N". So "T" shows every unit, "N" shows only the sales unit, and any other
                    // value shows all units except the consumption unit.
                    if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                    {
                        listunites.Add(Article.UnitePalette);
                        IsUnitePaletteVisible = true;
                    }
                }
                if (Article.CdtUniteDivers1 > 0 && !listunites.Contains(Article.UniteDivers1))
                {
                    if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                    {
                        listunites.Add(Article.UniteDivers1);
                        IsUniteDivers1Visible = true;
                    }
                }
                if (Article.CdtUniteDivers2 > 0 && !listunites.Contains(Article.UniteDivers2))
                {
                    if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                    {
                        listunites.Add(Article.UniteDivers2);
                        IsUniteDivers2Visible = true;
                    }
                }

                // Raised again because prices and highlight flags were written onto the wrapper
                // after the Article setter had already notified.
                RaisePropertyChanged("Article");

                // Rules for the current client. An empty list means the client has no
                // restrictions.
                List<ArticleClientEntity> listearticleclient =
                    ArticleClientBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);
                if (listearticleclient.Any())
                {
                    // The article's family group decides whether client-specific conditions apply.
                    RegroupementFamilleEntity rgf = RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(),
                        Article.CodeRegroupementFamille);
                    // A null or "N" setting allows the cart. "O" allows it only if a client rule
                    // matches the article by article code, supplier, drink group, family or family
                    // group; rule codes of 0 or below are skipped. Any other setting blocks it.
                    // For example, with "O", a rule with CodeFamille 12 and an article in family
                    // 12 gives true.
                    if ((rgf.ConditionsSpecifiquesClient ?? "N").Equals("N") || ((rgf.ConditionsSpecifiquesClient ?? "N").Equals("O") && 
                        (listearticleclient.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(Article.Code) ||
                        listearticleclient.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(Article.CodeFournisseur) ||
                        listearticleclient.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(Article.CodeRegroupementBoissons) ||
                        listearticleclient.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(Article.CodeFamille) ||
                        listearticleclient.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(Article.CodeRegroupementFamille))))
                    {
                        AfficheAjoutPanier = true;
                    }
                    else
                    {
                        AfficheAjoutPanier = false;
                    }
                }
                else
                {
                    AfficheAjoutPanier = true;
                }
                // Fetches the image records filed under type "ARTICLE" for this article code.
                List<ImageEntity> listimage = ImageBusinessModel.GetByTypeAndCodeFichier(AppEnvironment.Instance.GetProfileDatabaseFile(), "ARTICLE", Article.Code);
                if (listimage != null && listimage.Any())
                {
                    // Load only sets this flag to true and never sets it back to false.
                    IsImageVisible = true;
                }
                pdflist = new List<ImageViewModelWrapper>();
                foreach (ImageEntity item in listimage)
                {
                    // The extension is lowercased before the lookup, so "PDF" and "pdf" look up
                    // the same key.
                    if (AppConstants.DocumentMimeTypes.ContainsKey(item.Extension.ToLower()))
                    {
                        pdflist.Add(new ImageViewModelWrapper(item));
                        IsPdfVisible = true;

                    }
                }
                }
                finally
                {
                // Sits in finally so the loading indicator clears even when pricing or a query
                // throws. It is posted to the main thread because this code runs on a pool thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsLoading = false;
                });
                }
            });
        }
        /// <summary>
        /// Reloads using the code of the article currently held.
        /// </summary>
        private void ArticleViewModel_GoingBackToViewEvent(object sender, EventArgs e)
        {
            Load(Article.Code);
        }

        #region Properties
        /// <summary>
        /// Replaced on each Load. Other properties follow this pattern of storing the value, then
        /// raising a change under the property's own name.
        /// </summary>
        public ArticleViewModelWrapper Article
        {
            get
            {
                return _article;
            }
            set
            {
                _article = value;
                RaisePropertyChanged("Article");
            }
        }

        public UtilisateurViewModelWrapper Utilisateur
        {
            get
            {
                return _Utilisateur;
            }
            set
            {
                _Utilisateur = value;
                RaisePropertyChanged("Utilisateur");
            }
        }

        public ClientViewModelWrapper Client
        {
            get
            {
                return _Client;
            }
            set
            {
                _Client = value;
                RaisePropertyChanged("Client");
            }
        }

        public bool IsUniteConsoVisible
        {
            get
            {
                return _IsUniteConsoVisible;
            }
            set
            {
                _IsUniteConsoVisible = value;
                RaisePropertyChanged("IsUniteConsoVisible");
            }
        }
        public bool IsUniteVenteVisible
        {
            get
            {
                return _IsUniteVenteVisible;
            }
            set
            {
                _IsUniteVenteVisible = value;
                RaisePropertyChanged("IsUniteVenteVisible");
            }
        }
        public bool IsUnitePaletteVisible
        {
            get
            {
                return _IsUnitePaletteVisible;
            }
            set
            {
                _IsUnitePaletteVisible = value;
                RaisePropertyChanged("IsUnitePaletteVisible");
            }
        }

        public bool IsUniteDivers1Visible
        {
            get
            {
                return _IsUniteDivers1Visible;
            }
            set
            {
                _IsUniteDivers1Visible = value;
                RaisePropertyChanged("IsUniteDivers1Visible");
            }
        }
        public bool IsUniteDivers2Visible
        {
            get
            {
                return _IsUniteDivers2Visible;
            }
            set
            {
                _IsUniteDivers2Visible = value;
                RaisePropertyChanged("IsUniteDivers2Visible");
            }
        }
        public bool IsImageVisible
        {
            get
            {
                return _IsImageVisible;
            }
            set
            {
                _IsImageVisible = value;
                RaisePropertyChanged("IsImageVisible");
            }
        }
        public bool IsPdfVisible
        {
            get
            {
                return _IsPdfVisible;
            }
            set
            {
                _IsPdfVisible = value;
                RaisePropertyChanged("IsPdfVisible");
            }
        }
        /// <summary>
        /// Its Code is used by MiseEnAvantPromoCommand to open the matching promotion catalogue.
        /// </summary>
        public MiseEnAvantViewModelWrapper MiseEnAvantPromo
        {
            get
            {
                return _MiseEnAvantPromo;
            }
            set
            {
                _MiseEnAvantPromo = value;
                RaisePropertyChanged("MiseEnAvantPromo");
            }
        }
        public bool IsMisEnAvantPromo
        {
            get
            {
                return _IsMisEnAvantPromo;
            }
            set
            {
                _IsMisEnAvantPromo = value;
                RaisePropertyChanged("IsMisEnAvantPromo");
            }
        }
        public bool AfficheAjoutPanier
        {
            get
            {
                return _AfficheAjoutPanier;
            }
            set
            {
                _AfficheAjoutPanier = value;
                RaisePropertyChanged("AfficheAjoutPanier");
            }
        }

        public ArticleSpecificationViewModelWrapper ArticleSpecification
        {
            get
            {
                return _ArticleSpecification;
            }
            set
            {
                _ArticleSpecification = value;
                RaisePropertyChanged("ArticleSpecification");
            }
        }
        /// <summary>
        /// Bound to the loading indicator. It is true from the start of Load until the second task
        /// finishes.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on first access and then reused for later bindings.
        /// </summary>
        private ICommand _CaddyCommand;
        public ICommand CaddyCommand
        {
            get
            {
                _CaddyCommand = _CaddyCommand ?? new RelayCommand(DoCaddyCommand);
                return _CaddyCommand;
            }
        }
        /// <summary>
        /// Builds a fresh wrapper from the database rather than passing Article, so the cart page
        /// gets none of the prices or highlight flags set by Load.
        /// </summary>
        private void DoCaddyCommand(object param)
        {
            ArticleViewModelWrapper article = new ArticleViewModelWrapper(
                ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), this.Article.Code));
            GoToSpecificView(new AjoutArticlePanierView("FICHEARTICLE", article));

        }

        private ICommand _InfosCommand;
        public ICommand InfosCommand
        {
            get
            {
                _InfosCommand = _InfosCommand ?? new RelayCommand(DoInfosCommand);
                return _InfosCommand;
            }
        }
        /// <summary>
        /// Opens the details page in "INFOS" mode with a freshly read article.
        /// </summary>
        private void DoInfosCommand(object param)
        {
            ArticleViewModelWrapper article = new ArticleViewModelWrapper(
                ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), this.Article.Code));
            GoToSpecificView(new DetailsArticleView("INFOS", article));

        }
        private ICommand _TarifsCommand;
        public ICommand TarifsCommand
        {
            get
            {
                _TarifsCommand = _TarifsCommand ?? new RelayCommand(DoTarifsCommand);
                return _TarifsCommand;
            }
        }
        /// <summary>
        /// Uses the same details page as InfosCommand, opened in "TARIFS" mode.
        /// </summary>
        private void DoTarifsCommand(object param)
        {
            ArticleViewModelWrapper article = new ArticleViewModelWrapper(
                ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), this.Article.Code));
            GoToSpecificView(new DetailsArticleView("TARIFS", article));

        }

        private ICommand _ImageCommand;
        public ICommand ImageCommand
        {
            get
            {
                _ImageCommand = _ImageCommand ?? new RelayCommand(DoImageCommand);
                return _ImageCommand;
            }
        }
        /// <summary>
        /// Shows the "ARTICLE" images for this code in a popup carousel over the current page.
        /// </summary>
        private async void DoImageCommand(object param)
        {
            CarouselImageView caroussel = new CarouselImageView("ARTICLE",Article.Code);
            await _navigation.PushPopupAsync(caroussel);
        }
        private ICommand _PdfCommand;
        public ICommand PdfCommand
        {
            get
            {
                _PdfCommand = _PdfCommand ?? new RelayCommand(DoPdfCommand);
                return _PdfCommand;
            }
        }
        /// <summary>
        /// The popup receives only the article code and does its own lookup of documents.
        /// </summary>
        private async void DoPdfCommand(object param)
        {
            await _navigation.PushPopupAsync(new PdfListView(Article.Code));
        }


        private ICommand _MiseEnAvantPromoCommand;
        public ICommand MiseEnAvantPromoCommand
        {
            get
            {
                _MiseEnAvantPromoCommand = _MiseEnAvantPromoCommand ?? new RelayCommand(DoMiseEnAvantPromoCommand);
                return _MiseEnAvantPromoCommand;
            }
        }
        /// <summary>
        /// Opens the catalogue filtered on "PROMOS" and the promotion's code. It relies on
        /// MiseEnAvantPromo, which Load sets only when a promotion or quantity discount applies.
        /// </summary>
        private void DoMiseEnAvantPromoCommand(object param)
        {
            GoToSpecificView(new CatalogueView("PROMOS",MiseEnAvantPromo.Code));

        }
        #endregion
    }
}
