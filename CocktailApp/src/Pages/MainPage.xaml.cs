/*
 * Code-behind for a page whose layout is compiled from XAML at build time; it adds no logic beyond
 * building that layout.
 */
using CocktailApp.Common;
using CocktailApp.EventArgsCustom;
using CocktailApp.Model;
using CocktailApp.Themes.Thumbnails.Common;
using CocktailApp.Utility;
using CocktailApp.ViewModel;
using Xamarin.Forms;

namespace CocktailApp.Pages
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        #region Constructeurs

        public MainPage()
        {
            // Builds the controls declared in the XAML, so any code touching them must come after
            // this call.
            InitializeComponent();
        }

        #endregion
    }
}
