/*
 * Loads the compiled XAML, recolours the two named icons through ColorHelper, then sets a
 * TransfertViewModel built around OkButtonClicked as binding context.
 */
using CocktailApp.Helpers;
using CocktailApp.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransfertView : CustomContentView
    {
        public TransfertView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named images exist only once the XAML
            // is loaded.
            ColorHelper.SetColorButton(FindByName<Image>("IconChargement"));
            ColorHelper.SetColorButton(FindByName<Image>("IconSucces"));
            BindingContext = new TransfertViewModel(this.Bind<TransfertView, TransfertViewModel>((vm) => vm.OkButtonClicked));
        }
    }
}
