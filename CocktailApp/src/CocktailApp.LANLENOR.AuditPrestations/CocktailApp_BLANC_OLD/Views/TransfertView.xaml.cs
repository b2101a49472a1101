using CocktailApp.Common.ViewModels;
using CocktailApp.CustomControls;
using Xamarin.Forms;

namespace CocktailApp.Views
{
    public partial class TransfertView : CustomContentView
    {
    }
}
