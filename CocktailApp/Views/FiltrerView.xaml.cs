/*
 * Builds the compiled XAML view, sets TemplateId and binds the view to a FiltrerViewModel made
 * from filtreSelected.
 */
using CocktailApp.Models;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FiltrerView : CustomContentView
    {
        public FiltrerView(FiltreArticle filtreSelected)
        {
            InitializeComponent();
            this.TemplateId = 2;
            // Set after InitializeComponent, so the XAML-created elements already exist to inherit
            // this context.
            BindingContext = new FiltrerViewModel(filtreSelected);
        }
    }
}
