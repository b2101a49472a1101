/*
 * Shows details for one article: the constructor loads the XAML, sets the template id, then binds
 * a view model built from the article wrapper.
 */
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetailsArticleView : CustomContentView
    {
        private DetailsArticleView()
        {
            InitializeComponent();

            TemplateId = 2;
        }

        public DetailsArticleView(string type, ArticleViewModelWrapper articleViewModelWrapper) : this()
        {
            // Runs after the chained private constructor, so the XAML elements already exist when
            // this binding context is set.
            BindingContext = new DetailsArticleViewModel(Navigation, type, articleViewModelWrapper);
        }
    }
}
