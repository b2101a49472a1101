/*
 * Popup bound to the transfer line with the given code, read from the profile database and wrapped
 * in TransfertLigneViewModelWrapper. Fermer pops it.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfertLigneDetailsView : PopupPage
    {
        public TransfertLigneDetailsView(int codeTransfertLigne)
        {
            this.InitializeComponent();
            // The line is read once, at construction, so the popup does not follow later changes
            // to it.
            this.BindingContext = new TransfertLigneViewModelWrapper(TransfertLigneBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), codeTransfertLigne));
            this.FermerButton.Clicked += async (sender, e) => await this.Navigation.PopPopupAsync();
        }
    }
}
