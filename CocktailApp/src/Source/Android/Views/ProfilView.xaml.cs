/*
 * Code-behind for a content view whose layout is defined in paired XAML, compiled at build time,
 * and built when the view is constructed.
 */
using FFImageLoading.Forms;

using Rg.Plugins.Popup.Services;

using CocktailApp.Common;
using CocktailApp.Model;
using CocktailApp.WebServiceAccess;
using DLToolkit.Forms.Controls;
using FFImageLoading.Transformations;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilView : CustomContentView
    {       
        public ProfilView()
        {
            // Generated from the XAML; without this call the view has no children and any named
            // elements stay null.
            InitializeComponent();
        }
    }
}
