/*
 * Code-behind for a XAML-compiled view whose constructor loads the layout and then binds it to a
 * view model built from this view's Navigation and the supplied server info.
 */
using System.Web;
using ZXing.Net.Mobile.Forms;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CocktailApp.Business;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AjoutProfilView : CustomContentView
    {

        public AjoutProfilView(IServerInfo serverInfo)
        {
            InitializeComponent();

            BindingContext = new AjoutProfilViewModel(Navigation, serverInfo);
        }
    }
}
