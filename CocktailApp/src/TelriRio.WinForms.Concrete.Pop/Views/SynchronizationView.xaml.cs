/*
 * Code-behind for the synchronization view: the constructor loads the XAML, passes a new
 * CustomPage to UseNavigationStackAndPopupStack and sets HasBeforeBackButtonAction on it, and
 * CustomCloseNPop calls the view model's CloseNPop_Command.
 */
using CocktailApp.Model.WebServiceModel;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SynchronizationView : CustomContentView
    {
        public SynchronizationView()
        {
            InitializeComponent();

            ((CustomPage)UseNavigationStackAndPopupStack(new CustomPage())).HasBeforeBackButtonAction = true;
        }

        public void CustomCloseNPop()
        {
            _viewModel.CloseNPop_Command();
        }
    }
}
