/*
 * Loads the compiled XAML layout, sets the inherited template id, then binds a ContactViewModel
 * built with this view's Navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CocktailApp.ViewModels;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactView : CustomContentView
    {
        public ContactView()
        {
            InitializeComponent();

            TemplateId = 2;
            BindingContext = new ContactViewModel(Navigation);
        }
    }
}
