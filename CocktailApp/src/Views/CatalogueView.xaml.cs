/*
 * Declares a Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using CocktailApp.Resources;
using CocktailApp.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatalogueView : CustomContentView
    {
        public CatalogueView()
        {
            // Builds the elements declared in the XAML; without this call they are never created.
            InitializeComponent();
        }
    }
}
