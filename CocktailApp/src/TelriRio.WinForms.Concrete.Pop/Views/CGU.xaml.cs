/*
 * Code-behind for the CGU content view; it only loads its XAML-defined layout.
 */
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CGU : ContentView
    {
        public CGU()
        {
            InitializeComponent();
        }
    }
}
