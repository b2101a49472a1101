/*
 * Popup page whose binding context is a CarouselImageViewModel for the given type and code, built
 * with this page's Navigation.
 */
using CocktailApp.ViewModels;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselImageView : PopupPage
    {
        public CarouselImageView(string type, int code)
        {
            this.InitializeComponent();
            this.BindingContext = new CarouselImageViewModel(this.Navigation, type, code);
        }
    }
}
