/*
 * Shows one article's details in one of two modes, chosen by the type string, and prices the
 * article on creation. The constructor keeps the previous view's title as the back label and sets
 * the INFOS or TARIFS flag with a matching title. It then writes the computed prices onto the
 * wrapper. The close command goes back through the stack base class.
 */
using System.Windows.Input;
using CocktailApp.Commons;
using CocktailApp.ViewModelWrappers;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    // Détails d'un article ouverts depuis sa fiche : "INFOS" (caractéristiques et spécifications) ou "TARIFS" (détail du prix).
    public class DetailsArticleViewModel : StackViewModel
    {
        private readonly INavigation _navigation;

        public DetailsArticleViewModel(INavigation navigation, string type, ArticleViewModelWrapper articleViewModelWrapper)
        {
            _navigation = navigation;

            // Title of the view that GetLast returns, or null when it returns none; the view shows
            // it as the back label.
            BackViewTitle = GetLast()?.ViewTitle;

            Article = articleViewModelWrapper;

            // Any type other than INFOS or TARIFS leaves both flags false while the title falls
            // back to INFOS. For example, "PRIX" shows neither section under the INFOS title.
            IsInfosVisible = type == "INFOS";
            IsTarifsVisible = type == "TARIFS";
            ViewTitle = IsTarifsVisible ? "TARIFS" : "INFOS";

            // Uses the same call and default arguments (empty strings, zeros, false, nulls) as the
            // home carousels. The wrapper is a reference, so writing the prices back also changes
            // the caller's article object.
            var prixArticle = Chiffrage.Instance.CalculePrixArticle(Article, "", 0, 0, false, "", null, null);
            Article.PrixVenteHT = prixArticle.PrixVenteHT;
            Article.PrixVenteTTC = prixArticle.PrixVenteTTC;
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

        private bool _IsInfosVisible;

        public bool IsInfosVisible
        {
            get
            {
                return _IsInfosVisible;
            }
            set
            {
                _IsInfosVisible = value;
                RaisePropertyChanged(nameof(IsInfosVisible));
            }
        }

        private bool _IsTarifsVisible;

        public bool IsTarifsVisible
        {
            get
            {
                return _IsTarifsVisible;
            }
            set
            {
                _IsTarifsVisible = value;
                RaisePropertyChanged(nameof(IsTarifsVisible));
            }
        }

        private ICommand _CroixCommand;

        public ICommand CroixCommand
        {
            get
            {
                // Built on first read and then cached, so every binding gets the same command
                // instance.
                _CroixCommand = _CroixCommand ?? new RelayCommand(DoCroixCommand);
                return _CroixCommand;
            }
        }

        private void DoCroixCommand(object param)
        {
            // Goes back through the stack navigation of the base class.
            BackView();
        }
    }
}
