/*
 * Backs the screen that shows the current cart, a stored order or an invoice, chosen by the type
 * string given to the constructor: "PANIER" (also used for null or empty), "COMMANDE" or
 * "FACTURE". The constructor sets visibility flags from the user's display settings and from the
 * mode, then calls one loader. The cart loader prices every stored cart item on a worker task and
 * posts the results back to the main thread. All reads and writes go through static business
 * models against AppEnvironment.Instance's profile database file, and a current client must be set
 * or the view backs out at once. Commands act on the loaded Commande: validating the cart into a
 * stored order and trying to send it, emptying the cart, copying a past order's lines into the
 * cart, and opening the invoice document.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Enums;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class CommandeViewModel : StackViewModel
    {
        /// <summary>
        /// Used only to push and pop popups (send progress, invoice loading, comment editor). Full
        /// screens are opened through GoToSpecificView instead.
        /// </summary>
        private readonly INavigation _navigation;

        /// <summary>
        /// type picks the mode. "COMMANDE" and "FACTURE" read the record identified by code, while
        /// "PANIER" ignores code and builds from the stored cart items. Any other non-empty type
        /// sets no mode flags and loads nothing.
        /// </summary>
        public CommandeViewModel(INavigation navigation, string type, int code = 0)
        {
            _navigation = navigation;
            // The details panel starts hidden. DetailsCommand shows it; CroixCommand, emptying the
            // cart and a refused immediate send hide it again.
            DetailsIsVisible = false;

            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);

            // A null AffichagePanier counts as "0". "1" hides the details button but keeps the
            // amount due, "2" hides both, and every other value shows both.
            switch (Utilisateur.AffichagePanier ?? "0")
            {
                case "1":
                    BoutonDetailsIsVisible = false;
                    MontantAPayerIsVisible = true;
                    break;
                case "2":
                    BoutonDetailsIsVisible = false;
                    MontantAPayerIsVisible = false;
                    break;
                default:
                    BoutonDetailsIsVisible = true;
                    MontantAPayerIsVisible = true;
                    break;
            }

            // This runs after the switch, so a user whose AutorisationAffichageTarif is "N" never
            // sees prices, whatever AffichagePanier says. Null counts as "O", which leaves the
            // switch result unchanged.
            if ((Utilisateur.AutorisationAffichageTarif ?? "O").Equals("N"))
            {
                BoutonDetailsIsVisible = false;
                MontantAPayerIsVisible = false;
            }

            // Without a current client nothing can be priced or loaded. The else branch backs out
            // without ever setting Commande.
            if (AppEnvironment.Instance.Client != null)
            {
                Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);

                if (string.IsNullOrEmpty(type))
                {
                    type = "PANIER";
                }

                // Only the cart can be validated or emptied, and only a stored order or invoice
                // offers copying everything back to the cart. Comments are hidden for invoices.
                // FactureIsVisible starts false in every mode and only LoadFacture can turn it on.
                switch (type)
                {
                    case "COMMANDE":
                        ValiderIsVisible = false;
                        PoubelleIsVisible = false;
                        FactureIsVisible = false;
                        ToutAjouterIsVisible = true;
                        CommentaireIsVisible = true;
                        LoadCommande(code);
                        break;
                    case "FACTURE":
                        ValiderIsVisible = false;
                        PoubelleIsVisible = false;
                        FactureIsVisible = false;
                        ToutAjouterIsVisible = true;
                        CommentaireIsVisible = false;
                        LoadFacture(code);
                        break;
                    case "PANIER":
                        ValiderIsVisible = true;
                        PoubelleIsVisible = true;
                        FactureIsVisible = false;
                        ToutAjouterIsVisible = false;
                        CommentaireIsVisible = true;
                        // Only cart mode subscribes, so each GoingBackToViewEvent re-reads and
                        // reprices the cart from the stored items.
                        GoingBackToViewEvent += CommandeViewModel_GoingBackToViewEvent;
                        LoadPanier();
                        break;
                }
            }
            else
            {
                BackView();
            }
        }

        /// <summary>
        /// Loads a stored order and its lines synchronously on the calling thread, then decides
        /// whether "add all to cart" stays offered.
        /// </summary>
        private void LoadCommande(int codeCommande)
        {
            IsLoading = true;
            IsEmpty = false;
            IsFull = false;

            // The header is read by the order code, and the lines are read separately by the
            // order's own Code and wrapped one by one.
            Commande = new CommandeViewModelWrapper(CommandeBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), codeCommande));
            if (Commande != null)
            {
                ViewTitle = "COMMANDE " + Commande.Code.ToString();
                Commande.Lignes = new ObservableCollection<CommandeLigneViewModelWrapper>(CommandeLigneBusinessModel.GetAllByCodeCommande(AppEnvironment.Instance.GetProfileDatabaseFile(), Commande.Code).Select(item => new CommandeLigneViewModelWrapper(item)));

                // ToutAjouterIsVisible was set true by the constructor and is only cleared here.
                // An order still EnCours cannot be copied, and neither can a validated,
                // transferred or integrated one less than 48 hours old. Example: validated on a
                // Monday at 10:00, the button stays hidden until Wednesday at 10:00. With no
                // stored validation date, or with any other status, it shows.
                if (Commande.Statut == CommandeStatutEnum.EnCours)
                {
                    ToutAjouterIsVisible = false;
                }
                else if (Commande.Statut == CommandeStatutEnum.Validee || Commande.Statut == CommandeStatutEnum.Transferee || Commande.Statut == CommandeStatutEnum.Integree)
                {
                    if (Commande.DateValidationDateTime.HasValue && Commande.DateValidationDateTime.Value.AddHours(48) > DateTime.Now)
                    {
                        ToutAjouterIsVisible = false;
                    }
                }
            }

            // Both stored-record loaders end with IsFull true even when there are zero lines; only
            // the cart loader can end in the empty state.
            IsLoading = false;
            IsEmpty = false;
            IsFull = true;
        }

        /// <summary>
        /// Follows the same pattern as LoadCommande for an invoice. The order wrapper is built from
        /// the invoice record, so CodeFacture, NumeroFacture and TypeFacture come from it.
        /// </summary>
        private void LoadFacture(int codeFacture)
        {
            IsLoading = true;
            IsEmpty = false;
            IsFull = false;

            Commande = new CommandeViewModelWrapper(FactureBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), codeFacture));
            if (Commande != null)
            {
                // TypeFacture 1 or 3 is titled as an invoice. Every other value, including 0, is
                // titled "AVOIR" (credit note).
                if (Commande.TypeFacture == 1 || Commande.TypeFacture == 3)
                {
                    ViewTitle = "FACTURE " + Commande.NumeroFacture.ToString();
                }
                else
                {
                    ViewTitle = "AVOIR " + Commande.NumeroFacture.ToString();
                }

                // Invoice lines are keyed by CodeFacture, not by an order code, and are wrapped
                // into the same line type used for orders.
                Commande.Lignes = new ObservableCollection<CommandeLigneViewModelWrapper>(FactureLigneBusinessModel.GetAllByCodeFacture(AppEnvironment.Instance.GetProfileDatabaseFile(), Commande.CodeFacture).Select(item => new CommandeLigneViewModelWrapper(item)));

                // The same invoice is read a second time and kept as a FactureViewModelWrapper,
                // which carries FileData, NomFichier and ExtensionFichier for DoFactureCommand.
                // Facture and FactureIsVisible are only set when that read returns a record.
                var facture = FactureBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), Commande.CodeFacture);
                if (facture != null)
                {
                    FactureIsVisible = true;
                    Facture = new FactureViewModelWrapper(facture);
                }
            }

            IsLoading = false;
            IsEmpty = false;
            IsFull = true;
        }

        /// <summary>
        /// Rebuilds the cart view from the stored cart items. It is called at construction, after
        /// emptying, on each GoingBackToViewEvent and after a refused immediate send, and each call
        /// starts from a fresh header.
        /// </summary>
        private void LoadPanier()
        {
            IsLoading = true;
            IsEmpty = false;
            IsFull = false;

            // The cart header uses order code 0. Gift-article choices (CommandeDonne) and comments
            // are stored under that same key until validation moves them to the real order code.
            Commande = new CommandeViewModelWrapper { Code = 0 };
            ViewTitle = "PANIER";
            Commande.Lignes = new ObservableCollection<CommandeLigneViewModelWrapper>();
            Commande.CodeClient = Client.Code;
            Commande.CodeEntrepot = Client.CodeEntrepot;
            Commande.Statut = CommandeStatutEnum.EnCours;

            // Pricing runs on a worker thread, and every later change to bound properties is
            // posted back with Device.BeginInvokeOnMainThread. Until then IsLoading stays true and
            // Commande.Lignes is an empty collection.
            Task.Run(() =>
            {
                List<CommandeLigneViewModelWrapper> commandeLignes = new List<CommandeLigneViewModelWrapper>();
                // Collects leftover quantities of cumulable quantity discounts across cart items,
                // in the order GetAll returns them. Each CalculePrixArticle call receives the
                // entries added by earlier items, so item order can change the prices.
                List<Model.Interfaces.IRemiseQuantitativeCumul> remisesCumulees = new List<Model.Interfaces.IRemiseQuantitativeCumul>();
                // A separate Chiffrage built from the shared instance prices the individual lines.
                // The shared Chiffrage.Instance prices the whole order afterwards.
                var chiffrage = new Chiffrage(Chiffrage.Instance);

                foreach (var articlePanier in ArticlePanierBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()))
                {
                    var article = ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), articlePanier.CodeArticle);
                    // Fetches the gift-article choice stored for this cart line (order code 0,
                    // same line number), as written by the CommandeLigneSelected handler. It is
                    // handed to pricing together with the item; null means no choice was made.
                    var commandeDonne = CommandeDonneBusinessModel.GetByCodeCommandeAndCodeLigne(AppEnvironment.Instance.GetProfileDatabaseFile(), Commande.Code, articlePanier.Ligne);
                    var prix = chiffrage.CalculePrixArticle(article, articlePanier.Unite, articlePanier.Quantite, decimal.Zero, false, "", remisesCumulees, commandeDonne);

                    if (prix.RemiseQuantitative != null)
                    {
                        // Only discounts whose GratuiteCumulee is "O" or "C" carry over. Example:
                        // QuantiteCum 12 and QuantiteConso 10 add an entry of quantity 2 under
                        // this discount's code, which later items then see.
                        if (prix.RemiseQuantitative.GratuiteCumulee.Equals("O") || prix.RemiseQuantitative.GratuiteCumulee.Equals("C"))
                        {
                            remisesCumulees.Add(new Model.Entities.RemiseQuantitativeCumulEntity
                            {
                                Code = 0,
                                CodeClient = Client.Code,
                                CodeRemiseQuantitative = prix.RemiseQuantitative.Code,
                                Quantite = prix.QuantiteCum - prix.QuantiteConso
                            });
                        }
                    }

                    // The standard line copies the cart item's identity and quantity and takes
                    // every amount from the price result. Promotion and discount codes become 0
                    // when absent. A highlight flag is set only when TypePrix matches ("P" for
                    // promotion, "Q" for quantity discount) and the matching highlight object
                    // exists.
                    var ligne = new CommandeLigneViewModelWrapper
                    {
                        Code = 0,
                        CodeCommande = Commande.Code,
                        CodeLigne = articlePanier.Ligne,
                        CodeArticle = articlePanier.CodeArticle,
                        Unite = articlePanier.Unite,
                        Conditionnement = articlePanier.Conditionnement,
                        Quantite = articlePanier.Quantite,
                        TauxTva = prix.TauxTva,
                        PrixVenteHT = prix.PrixVenteHT,
                        PrixVenteTTC = prix.PrixVenteTTC,
                        MontantDroitsInclus = prix.MontantDroitsInclus,
                        MontantDroitsExclus = prix.MontantDroitsExclus,
                        MontantVignetteSS = prix.MontantVignetteSS,
                        MontantConsigne = prix.MontantConsigne,
                        IsLigneDonnee = false,
                        CodePromotion = prix.Promotion != null ? prix.Promotion.Code : 0,
                        CodeRemiseQuantitative = prix.RemiseQuantitative != null ? prix.RemiseQuantitative.Code : 0,
                        CodeListeArticle = 0,
                        CodeJustificatifPrixZero = "",
                        IsMisEnAvantPromotion = prix.TypePrix == "P" && prix.MiseEnAvantPromotion != null,
                        IsMisEnAvantRemiseQuantitative = prix.TypePrix == "Q" && prix.MiseEnAvantRemiseQuantitative != null
                    };
                    commandeLignes.Add(ligne);

                    // Gift lines come from the price result, and a null list means there are none.
                    // Each one is priced on its own with the gift flag set and its zero-price
                    // justification code, with no accumulation list and no stored choice.
                    foreach (var ligneDonnee in prix.LignesDonnees ?? new List<Model.Interfaces.IArticleDonne>())
                    {
                        var articleDonne = ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), ligneDonnee.CodeArticle);
                        var prixDonne = chiffrage.CalculePrixArticle(articleDonne, ligneDonnee.Unite, ligneDonnee.Quantite, decimal.Zero, true, ligneDonnee.CodeJustificatifPrixZero, null, null);

                        // Gift lines reuse the parent item's CodeLigne, and IsLigneDonnee tells
                        // them apart. The selection setter relies on that shared CodeLigne to find
                        // the parent's stored choice.
                        commandeLignes.Add(new CommandeLigneViewModelWrapper
                        {
                            Code = 0,
                            CodeCommande = Commande.Code,
                            CodeLigne = articlePanier.Ligne,
                            CodeArticle = ligneDonnee.CodeArticle,
                            Unite = ligneDonnee.Unite,
                            Conditionnement = ligneDonnee.Conditionnement,
                            Quantite = ligneDonnee.Quantite,
                            TauxTva = prixDonne.TauxTva,
                            PrixVenteHT = prixDonne.PrixVenteHT,
                            PrixVenteTTC = prixDonne.PrixVenteTTC,
                            MontantDroitsInclus = prixDonne.MontantDroitsInclus,
                            MontantDroitsExclus = prixDonne.MontantDroitsExclus,
                            MontantVignetteSS = prixDonne.MontantVignetteSS,
                            MontantConsigne = prixDonne.MontantConsigne,
                            IsLigneDonnee = true,
                            CodePromotion = ligneDonnee.CodePromotion,
                            CodeRemiseQuantitative = ligneDonnee.CodeRemiseQuantitative,
                            CodeListeArticle = ligneDonnee.CodeListeArticle,
                            CodeJustificatifPrixZero = ligneDonnee.CodeJustificatifPrixZero
                        });
                    }
                }

                try
                {
                    // ChiffreCommande computes the order totals from the header and the lines, and
                    // the result replaces Commande on the main thread. On overflow the user is
                    // alerted and Commande stays the unpriced header built above.
                    var commande = Chiffrage.Instance.ChiffreCommande(Commande, commandeLignes);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Commande = new CommandeViewModelWrapper(commande);
                    });
                }
                catch (OverflowException)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Erreur durant le chiffrage de la commande. Veuillez corriger.");
                    });
                }

                // This is queued after the replacement above, so the lines are attached to
                // whichever wrapper Commande holds by then. A cart with no items shows the empty
                // state instead of the list.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (commandeLignes.Any())
                    {
                        Commande.Lignes = new ObservableCollection<CommandeLigneViewModelWrapper>(commandeLignes);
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

                // Sent from the worker thread once the main-thread updates are queued, so
                // listeners refresh the cart counter.
                MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");
            });
        }

        /// <summary>
        /// Reprices the cart whenever the base class raises GoingBackToViewEvent; it is subscribed
        /// only in cart mode.
        /// </summary>
        private void CommandeViewModel_GoingBackToViewEvent(object sender, EventArgs e)
        {
            LoadPanier();
        }

        #region Propriétés

        /// <summary>
        /// IsLoading, IsEmpty and IsFull form one display state. Every loader sets all three
        /// together, so a finished load leaves IsLoading false and exactly one of IsEmpty or IsFull
        /// true.
        /// </summary>
        private bool _isLoading;
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        private bool _IsEmpty;
        public bool IsEmpty
        {
            get
            {
                return _IsEmpty;
            }
            set
            {
                _IsEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        private bool _IsFull;
        public bool IsFull
        {
            get
            {
                return _IsFull;
            }
            set
            {
                _IsFull = value;
                RaisePropertyChanged("IsFull");
            }
        }

        /// <summary>
        /// Shows the empty-cart action; the constructor turns it on only in cart mode.
        /// </summary>
        private bool _PoubelleIsVisible;
        public bool PoubelleIsVisible
        {
            get
            {
                return _PoubelleIsVisible;
            }
            set
            {
                _PoubelleIsVisible = value;
                RaisePropertyChanged("PoubelleIsVisible");
            }
        }

        /// <summary>
        /// Replaced as a whole by each loader and by order pricing. Commands and the selection
        /// setter always read the instance current at the time they run.
        /// </summary>
        private CommandeViewModelWrapper _Commande;
        public CommandeViewModelWrapper Commande
        {
            get
            {
                return _Commande;
            }
            set
            {
                _Commande = value;
                RaisePropertyChanged("Commande");
            }
        }

        /// <summary>
        /// Wraps AppEnvironment.Instance.Client as it was at construction. LoadPanier takes the
        /// cart header's CodeClient and CodeEntrepot from it.
        /// </summary>
        private ClientViewModelWrapper _Client;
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

        private CommandeLigneViewModelWrapper _CommandeLigneSelected;
        /// <summary>
        /// Works as a one-shot action trigger rather than a kept selection. Setting a line routes
        /// to another screen, and the stored value is then cleared again.
        /// </summary>
        public CommandeLigneViewModelWrapper CommandeLigneSelected
        {
            get
            {
                return _CommandeLigneSelected;
            }
            set
            {
                // Null is ignored, so resetting the selection from the view triggers nothing.
                if (value != null)
                {
                    _CommandeLigneSelected = value;
                    RaisePropertyChanged("CommandeLigneSelected");

                    // For any order not EnCours (stored orders and invoices) the article's detail
                    // screen opens. Cart lines, which are EnCours, go to the editing paths below.
                    if (Commande.Statut != CommandeStatutEnum.EnCours)
                    {
                        var article = ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _CommandeLigneSelected.CodeArticle);
                        if (article != null)
                        {
                            GoToSpecificView(new ArticleView(article.Code));
                        }
                        else
                        {
                            // Shown when the line's article code no longer matches an article in
                            // the profile database.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Une erreur est survenue lors du chargement de l'article");
                            });
                        }
                    }
                    else
                    {
                        // A standard line opens the edit screen for its stored cart item, which is
                        // fetched by the line number.
                        if (!_CommandeLigneSelected.IsLigneDonnee) //ligne standard
                        {
                            var articlePanier = ArticlePanierBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _CommandeLigneSelected.CodeLigne);
                            GoToSpecificView(new AjoutArticlePanierView("PANIER", articlePanier));
                        }
                        else //ligne donnée
                        {
                            // A gift line is only actionable when it is tied to both a quantity
                            // discount and an article list. List type "C" lets the customer pick
                            // the gifted article. Any other type, or a gift line missing either
                            // code, does nothing.
                            if (_CommandeLigneSelected.CodeRemiseQuantitative != 0 && _CommandeLigneSelected.CodeListeArticle != 0)
                            {
                                var listeArticle = ListeArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), _CommandeLigneSelected.CodeListeArticle);
                                if (listeArticle.Type.Equals("C")) //liste de choix de l'article
                                {
                                    // The candidates are the list's articles in the same unit,
                                    // held in the client's warehouse, minus excluded statuses. If
                                    // there are none, no screen opens.
                                    List<ArticleViewModelWrapper> articles = ArticleBusinessModel.GetAllByCodeListeArticleAndCodeEntrepotWithStatutsExclus(AppEnvironment.Instance.GetProfileDatabaseFile(), _CommandeLigneSelected.CodeListeArticle, _CommandeLigneSelected.Unite, AppEnvironment.Instance.Client.CodeEntrepot, AppConstants.StatutsArticleExclus).Select(item => new ArticleViewModelWrapper(item)).ToList();
                                    if (articles?.Count > 0)
                                    {
                                        // The line and the stored choice are captured into locals
                                        // because the backing field is cleared at the end of this
                                        // setter, before the callback can run.
                                        var articleDonneSelected = _CommandeLigneSelected;
                                        var commandeDonne = CommandeDonneBusinessModel.GetByCodeCommandeAndCodeLigne(AppEnvironment.Instance.GetProfileDatabaseFile(), Commande.Code, _CommandeLigneSelected.CodeLigne);
                                        // Unsubscribing first keeps a single "articleSelected"
                                        // handler for this view model, however many times gift
                                        // lines are selected.
                                        MessagingCenter.Unsubscribe<ChoixArticleDonneMessage, ArticleViewModelWrapper>(this, "articleSelected");
                                        MessagingCenter.Subscribe<ChoixArticleDonneMessage, ArticleViewModelWrapper>(this, "articleSelected", (sender, arg) =>
                                        {
                                            // The first pick inserts a CommandeDonne keyed by the
                                            // current order code (0 in the cart) and the parent
                                            // line number; later picks update that same record.
                                            // The next LoadPanier reads it back and passes it to
                                            // pricing.
                                            if (commandeDonne == null)
                                            {
                                                commandeDonne = new Model.Entities.CommandeDonneEntity
                                                {
                                                    Code = 0,
                                                    CodeCommande = Commande.Code,
                                                    CodeLigne = articleDonneSelected.CodeLigne,
                                                    CodeRemiseQuantitative = articleDonneSelected.CodeRemiseQuantitative,
                                                    CodeListeArticle = articleDonneSelected.CodeListeArticle,
                                                    CodeArticle = arg.Code
                                                };

                                                CommandeDonneBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), commandeDonne);
                                            }
                                            else
                                            {
                                                commandeDonne.CodeArticle = arg.Code;
                                                commandeDonne.CodeListeArticle = articleDonneSelected.CodeListeArticle;
                                                commandeDonne.CodeRemiseQuantitative = articleDonneSelected.CodeRemiseQuantitative;

                                                CommandeDonneBusinessModel.Update(AppEnvironment.Instance.GetProfileDatabaseFile(), commandeDonne);
                                            }
                                        });
                                        GoToSpecificView(new ChoixArticleDonneView(articles, _CommandeLigneSelected.Article, "CHOISISSEZ UN ARTICLE DANS LA LISTE"));
                                    }
                                }
                            }
                        }
                    }

                    // Only the backing field is cleared, so no change notification goes out, and
                    // the getter returns null until the next selection.
                    _CommandeLigneSelected = null;
                }
            }
        }

        private bool _ValiderIsVisible;
        /// <summary>
        /// Shows the validate action; the constructor turns it on only in cart mode.
        /// </summary>
        public bool ValiderIsVisible
        {
            get
            {
                return _ValiderIsVisible;
            }
            set
            {
                _ValiderIsVisible = value;
                RaisePropertyChanged("ValiderIsVisible");
            }
        }

        private bool _DetailsIsVisible;
        /// <summary>
        /// Toggled only by DetailsCommand, CroixCommand, emptying the cart and a refused immediate
        /// send.
        /// </summary>
        public bool DetailsIsVisible
        {
            get
            {
                return _DetailsIsVisible;
            }
            set
            {
                _DetailsIsVisible = value;
                RaisePropertyChanged("DetailsIsVisible");
            }
        }


        private bool _ToutAjouterIsVisible;
        /// <summary>
        /// Set per mode by the constructor, and LoadCommande may clear it for recent or pending
        /// orders.
        /// </summary>
        public bool ToutAjouterIsVisible
        {
            get
            {
                return _ToutAjouterIsVisible;
            }
            set
            {
                _ToutAjouterIsVisible = value;
                RaisePropertyChanged("ToutAjouterIsVisible");
            }
        }

        private UtilisateurViewModelWrapper _Utilisateur;
        /// <summary>
        /// Wraps AppEnvironment.Instance.Utilisateur. Its AffichagePanier,
        /// AutorisationAffichageTarif and CommandeImmediate values drive display and validation.
        /// </summary>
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

        private bool _FactureIsVisible;
        /// <summary>
        /// True only after LoadFacture finds the invoice record, which is also when Facture is set.
        /// </summary>
        public bool FactureIsVisible
        {
            get
            {
                return _FactureIsVisible;
            }
            set
            {
                _FactureIsVisible = value;
                RaisePropertyChanged("FactureIsVisible");
            }
        }


        private FactureViewModelWrapper _Facture;
        /// <summary>
        /// May be replaced by the downloaded version in DoFactureCommand, so document data fetched
        /// once is reused while this view model lives.
        /// </summary>
        public FactureViewModelWrapper Facture
        {
            get
            {
                return _Facture;
            }
            set
            {
                _Facture = value;
                RaisePropertyChanged("Facture");
            }
        }

        private bool _BoutonDetailsIsVisible;
        /// <summary>
        /// Shows the details button; it is cleared by AffichagePanier "1" or "2" and by a
        /// price-display ban.
        /// </summary>
        public bool BoutonDetailsIsVisible
        {
            get
            {
                return _BoutonDetailsIsVisible;
            }
            set
            {
                _BoutonDetailsIsVisible = value;
                RaisePropertyChanged("BoutonDetailsIsVisible");
            }
        }

        private bool _MontantAPayerIsVisible;
        /// <summary>
        /// Shows the amount due; it is cleared by AffichagePanier "2" and by a price-display ban.
        /// </summary>
        public bool MontantAPayerIsVisible
        {
            get
            {
                return _MontantAPayerIsVisible;
            }
            set
            {
                _MontantAPayerIsVisible = value;
                RaisePropertyChanged("MontantAPayerIsVisible");
            }
        }

        private bool _CommentaireIsVisible;
        /// <summary>
        /// Hidden only in invoice mode.
        /// </summary>
        public bool CommentaireIsVisible
        {
            get
            {
                return _CommentaireIsVisible;
            }
            set
            {
                _CommentaireIsVisible = value;
                RaisePropertyChanged("CommentaireIsVisible");
            }
        }
        #endregion

        #region Commandes

        #region DetailsCommand

        private ICommand _DetailsCommand;

        /// <summary>
        /// Like every command in this class, the RelayCommand is created on first access and then
        /// reused.
        /// </summary>
        public ICommand DetailsCommand
        {
            get
            {
                _DetailsCommand = _DetailsCommand ?? new RelayCommand(DoDetailsCommand);

                return _DetailsCommand;
            }
        }

        private void DoDetailsCommand(object param)
        {
            DetailsIsVisible = true;
        }

        #endregion

        #region ValiderCommand

        private ICommand _validerCommand;

        public ICommand ValiderCommand
        {
            get
            {
                _validerCommand = _validerCommand ?? new RelayCommand(DoValiderCommand);

                return _validerCommand;
            }
        }

        /// <summary>
        /// Does nothing unless the cart has lines; answering "Non" writes nothing. After "Oui",
        /// every database write from the order insert to the status change runs inside one
        /// transaction on the profile database.
        /// </summary>
        private async void DoValiderCommand(object param)
        {
            if (Commande != null && Commande.Lignes != null && Commande.Lignes.Count > 0)
            {
                // Keeps the screen on while the confirmation and a possible send are pending; it
                // is switched off at the end for both answers.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DeviceDisplay.KeepScreenOn = true;
                });

                if (await Application.Current.MainPage.DisplayAlert("Panier", "Voulez-vous vraiment valider votre panier ?", "Oui", "Non"))
                {
                    ProfileDatabaseBusinessModel.BeginTransaction(AppEnvironment.Instance.GetProfileDatabaseFile());

                    // DateValidation is stored as text in the form year-month-day, 24-hour time,
                    // with milliseconds; LoadCommande later reads it through
                    // DateValidationDateTime for the 48-hour rule.
                    var commande = new Model.Entities.CommandeEntity(Commande) { DateValidation = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") };
                    CommandeBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), commande);

                    // Lines are keyed by commande.Code as read after Insert. Promotion, discount
                    // and list codes and the highlight flags are not copied into the stored lines.
                    List<Model.Entities.CommandeLigneEntity> lignes = new List<Model.Entities.CommandeLigneEntity>();
                    foreach (var ligne in Commande.Lignes)
                    {
                        var l = new Model.Entities.CommandeLigneEntity
                        {
                            CodeCommande = commande.Code,
                            CodeLigne = ligne.CodeLigne,
                            CodeArticle = ligne.CodeArticle,
                            Unite = ligne.Unite,
                            Conditionnement = ligne.Conditionnement,
                            Quantite = ligne.Quantite,
                            TauxTva = ligne.TauxTva,
                            PrixVenteHT = ligne.PrixVenteHT,
                            PrixVenteTTC = ligne.PrixVenteTTC,
                            MontantDroitsInclus = ligne.MontantDroitsInclus,
                            MontantDroitsExclus = ligne.MontantDroitsExclus,
                            MontantVignetteSS = ligne.MontantVignetteSS,
                            MontantConsigne = ligne.MontantConsigne,
                            CodeJustificatifPrixZero = ligne.CodeJustificatifPrixZero,
                            IsLigneDonnee = ligne.IsLigneDonnee
                        };
                        lignes.Add(l);
                    }

                    CommandeLigneBusinessModel.InsertAll(AppEnvironment.Instance.GetProfileDatabaseFile(), lignes);


                    // Gift choices and comments saved under cart code 0 are moved to the new order
                    // code, so the next cart starts without them.
                    CommandeDonneBusinessModel.UpdateCodeCommande(AppEnvironment.Instance.GetProfileDatabaseFile(), 0, commande.Code);
                    CommandeCommentaireBusinessModel.UpdateCodeCommande(AppEnvironment.Instance.GetProfileDatabaseFile(), 0, commande.Code);

                    // The stored cart items are removed within the same transaction as the order
                    // insert.
                    ArticlePanierBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());

                    // Zero settings are replaced in place on the shared
                    // AppEnvironment.Instance.Parametre, so the defaults remain there for later
                    // readers. Start and end are HHMM integers.
                    if (AppEnvironment.Instance.Parametre.IntervalleSynchronisation == 0)
                    {
                        AppEnvironment.Instance.Parametre.IntervalleSynchronisation = 15;
                    }


                    if (AppEnvironment.Instance.Parametre.DebutSynchronisation == 0)
                    {
                        AppEnvironment.Instance.Parametre.DebutSynchronisation = 800;
                    }

                    if (AppEnvironment.Instance.Parametre.FinSynchronisation == 0)
                    {
                        AppEnvironment.Instance.Parametre.FinSynchronisation = 2000;
                    }

                    // Splits HHMM into hours and minutes. Example: 800 gives 8 h 00 and 2000 gives
                    // 20 h 00, while 1730 would give 17 h 30.
                    var debutHeure = AppEnvironment.Instance.Parametre.DebutSynchronisation / 100;
                    var debutMinute = AppEnvironment.Instance.Parametre.DebutSynchronisation % 100;
                    var finHeure = AppEnvironment.Instance.Parametre.FinSynchronisation / 100;
                    var finMinute = AppEnvironment.Instance.Parametre.FinSynchronisation % 100;

                    // A direct send is tried only when connectivity reports Internet or Unknown
                    // and the current time falls in [start, end), for example 08:00 up to but not
                    // including 20:00 with the defaults. Otherwise the status check below decides
                    // what happens.
                    if (Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Internet || Xamarin.Essentials.Connectivity.NetworkAccess == NetworkAccess.Unknown)
                    {
                        if (DateTime.Now.Date.AddHours(debutHeure).AddMinutes(debutMinute) <= DateTime.Now && DateTime.Now.Date.AddHours(finHeure).AddMinutes(finMinute) > DateTime.Now)
                        {
                            // Closing the popup cancels this token, which is passed into the web
                            // service authentication, so "ANNULER" aborts the send.
                            var tokenSource = new CancellationTokenSource();

                            MessageView popup = new MessageView("COMMANDE", string.Empty, string.Empty, "Envoi en cours...", true, null, "ANNULER");
                            popup.OnClose += (sender) => { tokenSource.Cancel(); };
                            await _navigation.PushPopupAsync(popup);

                            try
                            {
                                var synchroService = new SynchroService(AppEnvironment.Instance);

                                // The service is authenticated as the current user with this
                                // token, and SetTimeout(60) is applied before the order entity is
                                // posted.
                                var cocktailWebservice = synchroService.SetUserAuthentification(AppEnvironment.Instance.Utilisateur, tokenSource.Token, "", true);
                                cocktailWebservice.SetTimeout(60);
                                await synchroService.PostCommandeDirect(cocktailWebservice, commande);
                            }
                            catch (Exception)
                            {
                            }

                            // The progress popup is removed whether the send finished, was
                            // cancelled or threw.
                            await _navigation.PopPopupAsync();
                        }
                    }

                    MessageView msg;
                    // The entity's status is read after the send attempt. Anything other than
                    // EnCours is treated as already sent and committed as it stands.
                    if (commande.Statut == CommandeStatutEnum.EnCours)
                    {
                        // With CommandeImmediate "O" (null counts as "N"), an unsent order is not
                        // left pending. Rollback is called, an error popup is shown, and the cart
                        // is reloaded from its stored items.
                        if ((Utilisateur.CommandeImmediate ?? "N").Equals("O"))
                        {
                            ProfileDatabaseBusinessModel.Rollback(AppEnvironment.Instance.GetProfileDatabaseFile());

                            ProfileDatabaseBusinessModel.Commit(AppEnvironment.Instance.GetProfileDatabaseFile());

                            msg = new MessageView("COMMANDE", string.Empty, string.Empty, "Une erreur s'est produite lors de l'envoi de votre commande. Veuillez réessayer plus tard", false, "OK", null);
                            msg.OnOk += (sender) => { _navigation.PopPopupAsync(); };
                            await _navigation.PushPopupAsync(msg);
                            LoadPanier();
                            DetailsIsVisible = false;
                        }
                        else
                        {
                            // Otherwise the order is marked Validee and committed. The cart
                            // counter is refreshed, a short background synchronisation is
                            // requested to transfer it, and the home screen opens.
                            CommandeBusinessModel.UpdateStatut(AppEnvironment.Instance.GetProfileDatabaseFile(), commande.Code, CommandeStatutEnum.Validee);

                            ProfileDatabaseBusinessModel.Commit(AppEnvironment.Instance.GetProfileDatabaseFile());

                            MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");

                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Commande en cours de transfert...");
                            });

                            MessagingCenter.Send(new BackgroundTaskMessage(), "RUN", BackgroundTaskActionEnum.RunSynchroCourte);

                            GoToSpecificView(new HomeView());
                        }
                    }
                    else //commande déja envoyée
                    {
                        ProfileDatabaseBusinessModel.Commit(AppEnvironment.Instance.GetProfileDatabaseFile());
                        MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");
                        GoToSpecificView(new HomeView());
                    }
                }

                // Reached after either answer to the confirmation, so the screen-on request is
                // always released.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DeviceDisplay.KeepScreenOn = false;
                });
            }
        }
        #endregion

        #region PoubelleCommand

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
        /// Does nothing on an empty cart. After confirmation it deletes every stored cart item and
        /// the cart's comments (order code 0), then reloads, which ends in the empty state.
        /// </summary>
        private async void DoPoubelleCommand(object param)
        {
            if (Commande != null && Commande.Lignes != null && Commande.Lignes.Count > 0)
            {
                if (await Application.Current.MainPage.DisplayAlert("Panier", "Voulez-vous vraiment vider votre panier ?", "Oui", "Non"))
                {
                    ArticlePanierBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());
                    CommandeCommentaireBusinessModel.DeleteWhereCodeCommande(AppEnvironment.Instance.GetProfileDatabaseFile(), 0, 0);
                    LoadPanier();
                    DetailsIsVisible = false;
                }
            }
        }
        #endregion

        #region CroixCommand
        private ICommand _CroixCommand;

        public ICommand CroixCommand
        {
            get
            {
                _CroixCommand = _CroixCommand ?? new RelayCommand(DoCroixCommand);

                return _CroixCommand;
            }
        }

        /// <summary>
        /// Only hides the details panel; nothing is saved or reloaded.
        /// </summary>
        private void DoCroixCommand(object param)
        {
            DetailsIsVisible = false;
        }

        #endregion

        #region ToutAjouterCommand
        private ICommand _ToutAjouterCommand;

        public ICommand ToutAjouterCommand
        {
            get
            {
                _ToutAjouterCommand = _ToutAjouterCommand ?? new RelayCommand(DoToutAjouterCommand);

                return _ToutAjouterCommand;
            }
        }

        /// <summary>
        /// Copies the lines of the displayed order or invoice into the cart as new items, then
        /// opens a fresh cart screen. Prices are recomputed when that cart loads.
        /// </summary>
        private void DoToutAjouterCommand(object param)
        {
            // These are the client's article restriction rows. When the client has none, every
            // eligible line is allowed.
            var articleClients = ArticleClientBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);
            foreach (var ligne in Commande.Lignes)
            {
                // Gift lines and articles with an excluded status are skipped.
                if (!ligne.IsLigneDonnee && !AppConstants.StatutsArticleExclus.Contains(ligne.Article.Statut)) // !ligne.IsLigneDonnee empêche d'ajouter au panier les articles donnés dans l'écran de commande
                {
                    bool isArticleOk = false;
                    if (articleClients.Any())
                    {
                        // When restriction rows exist, the article's family grouping decides.
                        // ConditionsSpecifiquesClient null or "N" allows it, and "O" allows it
                        // only if some row matches by article, supplier, beverage grouping, family
                        // or family grouping code, with zero codes in rows ignored. Any other
                        // value rejects it. Example: under "O", a row holding only CodeFamille 12
                        // admits any article of family 12.
                        var regroupementFamille = RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), ligne.Article.CodeRegroupementFamille);

                        if ((regroupementFamille.ConditionsSpecifiquesClient ?? "N").Equals("N") ||
                            ((regroupementFamille.ConditionsSpecifiquesClient ?? "N").Equals("O") &&
                            (articleClients.Where(item => item.CodeArticle > 0).Select(item => item.CodeArticle).Contains(ligne.Article.Code) ||
                            articleClients.Where(item => item.CodeFournisseur > 0).Select(item => item.CodeFournisseur).Contains(ligne.Article.CodeFournisseur) ||
                            articleClients.Where(item => item.CodeRegroupementBoissons > 0).Select(item => item.CodeRegroupementBoissons).Contains(ligne.Article.CodeRegroupementBoissons) ||
                            articleClients.Where(item => item.CodeFamille > 0).Select(item => item.CodeFamille).Contains(ligne.Article.CodeFamille) ||
                            articleClients.Where(item => item.CodeRegroupementFamille > 0).Select(item => item.CodeRegroupementFamille).Contains(ligne.Article.CodeRegroupementFamille))))
                        {
                            isArticleOk = true;
                        }
                    }
                    else
                    {
                        isArticleOk = true;
                    }

                    if (isArticleOk)
                    {
                        // Ligne 0 marks a new cart item; unit, quantity and packaging are copied
                        // from the stored line.
                        var articlePanier = new Model.Entities.ArticlePanierEntity { Ligne = 0, CodeArticle = ligne.CodeArticle, Quantite = ligne.Quantite, Unite = ligne.Unite, Conditionnement = ligne.Conditionnement };
                        ArticlePanierBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), articlePanier);
                    }
                }
            }

            MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");

            // A new cart view is opened rather than going back, so the copied items are priced by
            // that view's own LoadPanier.
            GoToSpecificView(new CommandeView("PANIER"));
        }
        #endregion

        #region CommentCommand

        private ICommand _CommentCommand;

        public ICommand CommentCommand
        {
            get
            {
                _CommentCommand = _CommentCommand ?? new RelayCommand(DoCommentCommand);

                return _CommentCommand;
            }
        }

        /// <summary>
        /// Opens the comment popup for the current order code, which is 0 in the cart and so
        /// matches the key that validation later moves. The other arguments are passed as they
        /// stand.
        /// </summary>
        private async void DoCommentCommand(object param)
        {
            CommentaireView popup = new CommentaireView(Commande.Code, "E", 0, "O", "O", "O");
            await _navigation.PushPopupAsync(popup);
        }
        #endregion

        #region SupportCommand

        private ICommand _SupportCommand;

        public ICommand SupportCommand
        {
            get
            {
                _SupportCommand = _SupportCommand ?? new RelayCommand(DoSupportCommand);

                return _SupportCommand;
            }
        }

        private void DoSupportCommand(object param)
        {
            GoToSpecificView(new ContactView());
        }

        #endregion // SupportCommand

        #region FactureCommand

        private ICommand _FactureCommand;

        public ICommand FactureCommand
        {
            get
            {
                _FactureCommand = _FactureCommand ?? new RelayCommand(DoFactureCommand);

                return _FactureCommand;
            }
        }

        /// <summary>
        /// Opens the invoice document. The file data is downloaded only if none is held yet, then
        /// written to the external folder and opened.
        /// </summary>
        private async void DoFactureCommand(object param)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                DeviceDisplay.KeepScreenOn = true;
            });

            bool launchpdf = true;

            // Only an empty or missing FileData triggers a download. On success Facture is
            // replaced, so later calls skip the download.
            if (Facture.FileData == null || Facture.FileData.Length == 0)
            {
                var tokenSource = new CancellationTokenSource();

                // The cancel button on this popup cancels the token given to the web service, as
                // in validation.
                MessageView popup = new MessageView("CHARGEMENT", string.Empty, string.Empty, "Chargement en cours...", true, null, "ANNULER");
                popup.OnClose += (sender) => { tokenSource.Cancel(); };
                await _navigation.PushPopupAsync(popup);

                try
                {
                    var synchroService = new SynchroService(AppEnvironment.Instance);
                    var cocktailWebservice = synchroService.SetUserAuthentification(AppEnvironment.Instance.Utilisateur, tokenSource.Token, "", true);
                    cocktailWebservice.SetTimeout(60);
                    // The document is requested by Facture.Code with a 60 timeout value.
                    var factureParService = await synchroService.GetFacturePdf(cocktailWebservice, Facture.Code);
                    Facture = new FactureViewModelWrapper(factureParService);

                    // A null wrapper or missing data after the call blocks opening; any exception
                    // does the same through the catch below.
                    if (Facture == null || Facture.FileData == null)
                    {
                        launchpdf = false;
                    }
                }
                catch (Exception)
                {
                    launchpdf = false;
                }

                await _navigation.PopPopupAsync();
            }

            // The extension, lowercased, must be a key of AppConstants.DocumentMimeTypes;
            // otherwise the error alert is shown instead.
            if (!AppConstants.DocumentMimeTypes.ContainsKey(Facture.ExtensionFichier.ToLower()))
            {
                launchpdf = false;
            }

            if (launchpdf)
            {
                string dossierExterne = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetExternalFolder();
                //create destination folder if necessary
                DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(dossierExterne);
                //write the file to the storage location
                string nomFichier = string.IsNullOrWhiteSpace(Facture.NomFichier) ? null : System.IO.Path.GetFileName(Facture.NomFichier);
                // Only the last path segment of NomFichier is kept, and a blank name is replaced
                // by a new GUID before the extension is appended. Example: NomFichier "docs/F123"
                // with extension "pdf" becomes "F123.pdf" in the external folder.
                string filePath = dossierExterne + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + (string.IsNullOrWhiteSpace(nomFichier) ? Guid.NewGuid().ToString() : nomFichier) + "." + Facture.ExtensionFichier;
                DependencyEnvironment.Container.GetInstance<IFileUtility>().SaveFile(filePath, Facture.FileData, true);
                DependencyEnvironment.Container.GetInstance<IFileUtility>().OpenPDF(filePath);
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Une erreur est survenue lors de la récupération du PDF");
                });
            }

            // Releases the screen-on request on every path, including failures.
            Device.BeginInvokeOnMainThread(() =>
            {
                DeviceDisplay.KeepScreenOn = false;
            });
        }
        #endregion
        #endregion
    }
}
