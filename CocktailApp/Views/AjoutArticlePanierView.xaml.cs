/*
 * Sets up a content view whose binding context is an AjoutArticlePanierViewModel, built from
 * either an article wrapper or a basket article, plus a type string and the view's Navigation.
 */
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AjoutArticlePanierView : CustomContentView
    {
        /// <summary>
        /// Both public constructors chain here, so the XAML is loaded and TemplateId is set before
        /// the view model is created.
        /// </summary>
        private AjoutArticlePanierView()
        {
            InitializeComponent();
            TemplateId = 2;
        }

        public AjoutArticlePanierView(string type, ArticleViewModelWrapper articleViewModelWrapper) : this()
        {
            BindingContext = new AjoutArticlePanierViewModel(Navigation, type, articleViewModelWrapper);
        }

        public AjoutArticlePanierView(string type, IArticlePanier articlePanier) : this()
        {
            BindingContext = new AjoutArticlePanierViewModel(Navigation, type, articlePanier);
        }
    }
}
