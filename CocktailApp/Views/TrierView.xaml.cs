/*
 * Popup whose binding context is a TrierViewModel given this page's Navigation and the currently
 * selected TriArticle.
 */
using CocktailApp.Models;
using CocktailApp.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrierView : PopupPage
    {
        public TrierView(TriArticle triSelected)
        {
            this.InitializeComponent();
            this.BindingContext = new TrierViewModel(this.Navigation, triSelected);
        }
    }
}
