using System;
using System.Collections.Generic;
using System.Windows.Input;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    /// <summary>
    /// The state is built once in a constructor and then changed only by the commands. The
    /// quantity, unit and pack size reach the database only through DoValiderCommand or
    /// DoPoubelleCommand.
    /// </summary>
    public class AjoutArticlePanierViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private string _type;
        /// <summary>
        /// The units the user can cycle through, in the fixed order consumption, sales, pallet,
        /// Divers1, Divers2. LoadUnites builds it once per screen.
        /// </summary>
        private List<string> _listUnites;
        /// <summary>
        /// Zero marks a new line, which validation inserts. Any other value is the stored line's
        /// number, used by Update and Delete.
        /// </summary>
        private int _ligneCde;

        /// <summary>
        /// Shared setup that both public constructors chain to. It runs first, so Utilisateur and
        /// Client already exist when LoadUnites and the pricing code run.
        /// </summary>
        private AjoutArticlePanierViewModel(INavigation navigation, string type)
        {
            _navigation = navigation;
            _type = type;

            // Takes the title of the previous view on the stack, or null when GetLast returns
            // nothing.
            BackViewTitle = GetLast()?.ViewTitle;

            // Copies the current user into a separate wrapper, so changes made here do not reach
            // AppEnvironment.Instance.Utilisateur.
            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);
            Client = new ClientViewModelWrapper(AppEnvironment.Instance.Client);
        }

        public AjoutArticlePanierViewModel(INavigation navigation, string type, ArticleViewModelWrapper articleViewModelWrapper) : this(navigation, type)
        {
            Article = articleViewModelWrapper;
            // LoadUnites needs Article, so it must come after the assignment above. It also needs
            // Utilisateur, which the chained constructor already set.
            LoadUnites();

            ViewTitle = "AJOUTER AU PANIER";

            PoubelleIsVisible = false;

            // Article is the caller's wrapper, not a copy, so the prices and promotion flags set
            // below also change the object the caller passed in.
            var prixArticle = Chiffrage.Instance.CalculePrixArticle(Article, "", 0, 0, false, "", null, null);
            Article.PrixVenteHT = prixArticle.PrixVenteHT;
            Article.PrixVenteTTC = prixArticle.PrixVenteTTC;
            // A flag is only ever set to true here. With any other price type, or with no
            // highlighted promotion or quantity discount, both flags keep whatever value the
            // wrapper already had.
            if (prixArticle.TypePrix == "P" && prixArticle.MiseEnAvantPromotion != null)
            {
                Article.IsMisEnAvantPromotion = true;
            }
            else if (prixArticle.TypePrix == "Q" && prixArticle.MiseEnAvantRemiseQuantitative != null)
            {
                Article.IsMisEnAvantRemiseQuantitative = true;
            }

            // A new line starts at quantity 1 in the sales unit, with the sales pack size. For
            // example, CdtUniteVente 6 gives ColsCde = 1 × 6 = 6.
            _ligneCde = 0;
            QuantiteCde = 1;
            UniteCde = Article.UniteVente;
            LibelleUniteCde = UniteCde;
            // The label falls back to the raw unit code when the unit table has no matching entry.
            UniteArticleEntity uniteEntity = UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteCde);
            if (uniteEntity != null)
            {
                LibelleUniteCde = uniteEntity.Libelle;
            }
            ConditionnementCde = Article.CdtUniteVente;
        }

        public AjoutArticlePanierViewModel(INavigation navigation, string type, IArticlePanier articlePanier) : this(navigation, type)
        {
            // Reloads the article from the database by the line's code, so the screen shows
            // current article data and not what was stored with the line.
            Article = new ArticleViewModelWrapper(ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), articlePanier.CodeArticle));
            LoadUnites();

            ViewTitle = "MODIFIER LA COMMANDE";

            PoubelleIsVisible = true;

            var prixArticle = Chiffrage.Instance.CalculePrixArticle(Article, "", 0, 0, false, "", null, null);
            Article.PrixVenteHT = prixArticle.PrixVenteHT;
            Article.PrixVenteTTC = prixArticle.PrixVenteTTC;
            if (prixArticle.TypePrix == "P" && prixArticle.MiseEnAvantPromotion != null)
            {
                Article.IsMisEnAvantPromotion = true;
            }
            else if (prixArticle.TypePrix == "Q" && prixArticle.MiseEnAvantRemiseQuantitative != null)
            {
                Article.IsMisEnAvantRemiseQuantitative = true;
            }

            // Keeping the stored line number makes validation update this line and lets the trash
            // command delete it.
            _ligneCde = articlePanier.Ligne;
            QuantiteCde = articlePanier.Quantite;
            UniteCde = articlePanier.Unite;
            LibelleUniteCde = UniteCde;
            UniteArticleEntity uniteEntity = UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteCde);
            if (uniteEntity != null)
            {
                LibelleUniteCde = uniteEntity.Libelle;
            }
            // The stored pack size is reused as it is, not recomputed from the article's current
            // unit pack sizes.
            ConditionnementCde = articlePanier.Conditionnement;
        }

        /// <summary>
        /// Adds each unit whose pack size is above 0, skipping a unit code already in the list. For
        /// example, with AutorisationChoixUnite "X", CdtUniteConso 1, CdtUniteVente 6 and
        /// CdtUnitePalette 480, the list is [sales, pallet]. The consumption unit is left out
        /// because "X" is not "T", and the pallet is kept because "X" is not "N".
        /// </summary>
        private void LoadUnites()
        {
            _listUnites = new List<String>();
            if (Article.CdtUniteConso > 0 && !_listUnites.Contains(Article.UniteConso))
            {
                // A null permission counts as "T", and the consumption unit is offered only for
                // "T".
                if ((Utilisateur.AutorisationChoixUnite ?? "T").Equals("T"))
                {
                    _listUnites.Add(Article.UniteConso);
                }
            }
            if (Article.CdtUniteVente > 0 && !_listUnites.Contains(Article.UniteVente))
            {
                // The sales unit needs no permission, so it is present whenever its pack size is
                // positive.
                _listUnites.Add(Article.UniteVente);
            }
            if (Article.CdtUnitePalette > 0 && !_listUnites.Contains(Article.UnitePalette))
            {
                // Pallet, Divers1 and Divers2 are offered for any permission other than "N", so
                // they need a looser permission than the consumption unit.
                if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                {
                    _listUnites.Add(Article.UnitePalette);
                }
            }
            if (Article.CdtUniteDivers1 > 0 && !_listUnites.Contains(Article.UniteDivers1))
            {
                if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                {
                    _listUnites.Add(Article.UniteDivers1);
                }
            }
            if (Article.CdtUniteDivers2 > 0 && !_listUnites.Contains(Article.UniteDivers2))
            {
                if (!(Utilisateur.AutorisationChoixUnite ?? "T").Equals("N"))
                {
                    _listUnites.Add(Article.UniteDivers2);
                }
            }
        }


        private string _BackViewTitle;

        public string BackViewTitle
        {
            get
            {
                return _BackViewTitle;
            }
            set
            {
                _BackViewTitle = value;
                RaisePropertyChanged(nameof(BackViewTitle));
            }
        }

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
                RaisePropertyChanged(nameof(PoubelleIsVisible));
            }
        }


        private ArticleViewModelWrapper _Article;

        public ArticleViewModelWrapper Article
        {
            get
            {
                return _Article;
            }
            set
            {
                _Article = value;
                RaisePropertyChanged(nameof(Article));
            }
        }

        private decimal _QuantiteCde;
        /// <summary>
        /// ColsCde is derived from this value, so its notification is raised here too.
        /// </summary>
        public decimal QuantiteCde
        {
            get
            {
                return _QuantiteCde;
            }
            set
            {
                _QuantiteCde = value;
                RaisePropertyChanged(nameof(QuantiteCde));
                RaisePropertyChanged(nameof(ColsCde));
            }
        }

        private string _UniteCde;
        public string UniteCde
        {
            get
            {
                return _UniteCde;
            }
            set
            {
                _UniteCde = value;
                RaisePropertyChanged(nameof(UniteCde));
            }
        }

        private string _LibelleUniteCde;
        public string LibelleUniteCde
        {
            get
            {
                return _LibelleUniteCde;
            }
            set
            {
                _LibelleUniteCde = value;
                RaisePropertyChanged(nameof(LibelleUniteCde));
            }
        }

        private int _ConditionnementCde;
        /// <summary>
        /// ColsCde is also derived from the pack size, so its notification is raised here as well.
        /// </summary>
        public int ConditionnementCde
        {
            get
            {
                return _ConditionnementCde;
            }
            set
            {
                _ConditionnementCde = value;
                RaisePropertyChanged(nameof(ConditionnementCde));
                RaisePropertyChanged(nameof(ColsCde));
            }
        }

        /// <summary>
        /// The quantity times the pack size, for example 2.5 × 12 = 30. It has no field and is
        /// refreshed by the two setters above.
        /// </summary>
        public decimal ColsCde
        {
            get
            {
                return QuantiteCde * ConditionnementCde;
            }
        }

        private UtilisateurViewModelWrapper _Utilisateur;

        public UtilisateurViewModelWrapper Utilisateur
        {
            get
            {
                return _Utilisateur;
            }
            set
            {
                _Utilisateur = value;
                RaisePropertyChanged(nameof(Utilisateur));
            }
        }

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
                RaisePropertyChanged(nameof(Client));
            }
        }

        private ICommand _ValiderCommand;

        public ICommand ValiderCommand
        {
            get
            {
                _ValiderCommand = _ValiderCommand ?? new RelayCommand(DoValiderCommand);
                return _ValiderCommand;
            }
        }

        /// <summary>
        /// A quantity of 0 or less does nothing: nothing is saved, no message is sent and the
        /// screen stays open.
        /// </summary>
        private void DoValiderCommand(object param)
        {
            if (QuantiteCde > 0)
            {
                ArticlePanierEntity articlePanierEntity = new ArticlePanierEntity()
                {
                    Ligne = _ligneCde,
                    CodeArticle = Article.Code,
                    Quantite = QuantiteCde,
                    Unite = UniteCde,
                    Conditionnement = ConditionnementCde
                };
                if (_ligneCde == 0)
                {
                    ArticlePanierBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), articlePanierEntity);
                }
                else
                {
                    ArticlePanierBusinessModel.Update(AppEnvironment.Instance.GetProfileDatabaseFile(), articlePanierEntity);
                }
                // The "SETCADDYCOUNTER" message is sent before BackView, so subscribers can
                // refresh their counters as the previous view comes back.
                MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");
                BackView();
            }
        }

        private ICommand _ArticleCommand;

        public ICommand ArticleCommand
        {
            get
            {
                _ArticleCommand = _ArticleCommand ?? new RelayCommand(DoArticleCommand);
                return _ArticleCommand;
            }
        }

        private void DoArticleCommand(object param)
        {
            GoToSpecificView(new ArticleView(Article.Code));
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
        /// Deletes by _ligneCde and then leaves, like validation. PoubelleIsVisible is true only in
        /// the constructor that edits an existing line.
        /// </summary>
        private void DoPoubelleCommand(object param)
        {
            ArticlePanierBusinessModel.Delete(AppEnvironment.Instance.GetProfileDatabaseFile(), _ligneCde);
            MessagingCenter.Send(new PanierMessage(), "SETCADDYCOUNTER");
            BackView();
        }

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
        /// Leaves without saving, so every quantity or unit change made on this screen is lost.
        /// </summary>
        private void DoCroixCommand(object param)
        {
            BackView();
        }

        private ICommand _PlusCommand;

        public ICommand PlusCommand
        {
            get
            {
                _PlusCommand = _PlusCommand ?? new RelayCommand(DoPlusCommand);
                return _PlusCommand;
            }
        }

        /// <summary>
        /// Floors before adding, so a fractional quantity moves up to the next whole number. For
        /// example, 2.5 becomes 3 and 3 becomes 4.
        /// </summary>
        private void DoPlusCommand(object param)
        {
            QuantiteCde = Math.Floor(QuantiteCde) + 1;
        }

        private ICommand _MoinsCommand;

        public ICommand MoinsCommand
        {
            get
            {
                _MoinsCommand = _MoinsCommand ?? new RelayCommand(DoMoinsCommand);
                return _MoinsCommand;
            }
        }

        /// <summary>
        /// Ceils before subtracting, so 2.5 becomes 2 and 0.4 becomes 0. Zero would become -1 and
        /// is clamped back to 0, which makes the setter notify twice.
        /// </summary>
        private void DoMoinsCommand(object param)
        {
            QuantiteCde = Math.Ceiling(QuantiteCde) - 1;
            if (QuantiteCde < 0)
            {
                QuantiteCde = 0;
            }
        }

        private ICommand _UniteSuivanteCommand;

        public ICommand UniteSuivanteCommand
        {
            get
            {
                _UniteSuivanteCommand = _UniteSuivanteCommand ?? new RelayCommand(DoUniteSuivanteCommand);
                return _UniteSuivanteCommand;
            }
        }

        /// <summary>
        /// Moves to the next unit and wraps from the last one to the first. For example, with [A,
        /// B, C] and UniteCde C, idx is 2, which equals Count - 1, so the result is A. A unit not
        /// in the list, or an empty list (IndexOf gives -1), resets the unit to the sales unit.
        /// </summary>
        private void DoUniteSuivanteCommand(object param)
        {
            int idx = _listUnites.IndexOf(UniteCde);
            if (idx < 0)
            {
                UniteCde = Article.UniteVente;
            }
            else if (idx == _listUnites.Count - 1)
            {
                UniteCde = _listUnites[0];
            }
            else
            {
                UniteCde = _listUnites[idx + 1];
            }
            // The pack size comes from the first article unit equal to the new code, checked in
            // the order consumption, sales, pallet, Divers1, Divers2. When none matches,
            // ConditionnementCde keeps its previous value.
            if (UniteCde == Article.UniteConso)
            {
                ConditionnementCde = Article.CdtUniteConso;
            }
            else if (UniteCde == Article.UniteVente)
            {
                ConditionnementCde = Article.CdtUniteVente;
            }
            else if (UniteCde == Article.UnitePalette)
            {
                ConditionnementCde = Article.CdtUnitePalette;
            }
            else if (UniteCde == Article.UniteDivers1)
            {
                ConditionnementCde = Article.CdtUniteDivers1;
            }
            else if (UniteCde == Article.UniteDivers2)
            {
                ConditionnementCde = Article.CdtUniteDivers2;
            }
            LibelleUniteCde = UniteCde;
            // The label is resolved the same way as in the constructors, with the raw code as the
            // fallback.
            UniteArticleEntity uniteEntity = UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteCde);
            if (uniteEntity != null)
            {
                LibelleUniteCde = uniteEntity.Libelle;
            }
        }

        private ICommand _UnitePrecedenteCommand;

        public ICommand UnitePrecedenteCommand
        {
            get
            {
                _UnitePrecedenteCommand = _UnitePrecedenteCommand ?? new RelayCommand(DoUnitePrecedenteCommand);
                return _UnitePrecedenteCommand;
            }
        }

        /// <summary>
        /// The reverse of DoUniteSuivanteCommand. From the first unit it wraps to the last, for
        /// example from A to C in [A, B, C], and an unknown unit again resets to the sales unit.
        /// The pack size and the label are then updated the same way.
        /// </summary>
        private void DoUnitePrecedenteCommand(object param)
        {
            int idx = _listUnites.IndexOf(UniteCde);
            if (idx < 0)
            {
                UniteCde = Article.UniteVente;
            }
            else if (idx == 0)
            {
                UniteCde = _listUnites[_listUnites.Count - 1];
            }
            else
            {
                UniteCde = _listUnites[idx - 1];
            }
            if (UniteCde == Article.UniteConso)
            {
                ConditionnementCde = Article.CdtUniteConso;
            }
            else if (UniteCde == Article.UniteVente)
            {
                ConditionnementCde = Article.CdtUniteVente;
            }
            else if (UniteCde == Article.UnitePalette)
            {
                ConditionnementCde = Article.CdtUnitePalette;
            }
            else if (UniteCde == Article.UniteDivers1)
            {
                ConditionnementCde = Article.CdtUniteDivers1;
            }
            else if (UniteCde == Article.UniteDivers2)
            {
                ConditionnementCde = Article.CdtUniteDivers2;
            }
            LibelleUniteCde = UniteCde;
            UniteArticleEntity uniteEntity = UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), UniteCde);
            if (uniteEntity != null)
            {
                LibelleUniteCde = uniteEntity.Libelle;
            }
        }

        private ICommand _QuantiteCdeCompletedCommand;

        public ICommand QuantiteCdeCompletedCommand
        {
            get
            {
                _QuantiteCdeCompletedCommand = _QuantiteCdeCompletedCommand ?? new RelayCommand(DoQuantiteCdeCompletedCommand);
                return _QuantiteCdeCompletedCommand;
            }
        }

        private void DoQuantiteCdeCompletedCommand(object param)
        {
        }

    }
}
