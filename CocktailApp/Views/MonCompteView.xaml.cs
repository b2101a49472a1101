/*
 * Loads the compiled XAML, sets TemplateId to 2, then binds a new MonCompteViewModel.
 */
using CocktailApp.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonCompteView : CustomContentView
    {
        public MonCompteView()
        {
            InitializeComponent();
            TemplateId = 2;

            // Each view instance gets its own view model, built with this view's Navigation.
            BindingContext = new MonCompteViewModel(this.Navigation);
        }
    }
}
