/*
 * Builds the change-password screen by loading its compiled XAML, setting a template id, then
 * binding a view model that receives this view's navigation.
 */
using CocktailApp.CustomControls;
using CocktailApp.ViewModels;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordView : CustomContentView
    {
        public ChangePasswordView()
        {
            this.InitializeComponent();
            TemplateId = 2;

            this.BindingContext = new ChangePasswordViewModel(this.Navigation);
        }
    }
}
