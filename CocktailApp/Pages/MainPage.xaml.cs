/*
 * Shows a page with its navigation bar hidden and a MainViewModel bound from the page's Navigation
 * and the given string. The Back button goes first to StackViewModel.GetLast().BackView(); if that
 * returns false, Android minimizes the app instead.
 */
using CocktailApp.Commons;
using CocktailApp.Services;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage(string lien)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new MainViewModel(Navigation, lien);
        }

        protected override bool OnBackButtonPressed()
        {
            if (StackViewModel.GetLast().BackView())
            {
                return true;
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyEnvironment.Container.GetInstance<IMinimizeService>().MinimizeApp();
            }
            
            // Returning true consumes the press, so the system never pops this page or closes the
            // app.
            return true;
        }
    }
}
