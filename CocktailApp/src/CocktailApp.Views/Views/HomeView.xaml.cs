/*
 * Home screen view code-behind that builds its compiled XAML layout, then runs its binding-context
 * handling once.
 */
using CocktailApp.Constants;
using CocktailApp.Model;
using CocktailApp.Services;
using CocktailApp.ViewModels;
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeView : CustomContentView
    {        
        public HomeView()
        {
            InitializeComponent();

            // Called directly so the binding-context handling also runs at construction, not only
            // when the context later changes.
            OnBindingContextChanged();
        }
    }
}
