/*
 * Shows a promotions list bound to a view model and turns vertical swipes on that list into
 * "LOADTEMPLATE" messages sent through MessagingCenter, carrying an integer template id for
 * subscribers to act on.
 */
using CocktailApp.Messages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Transformations;
using CocktailApp.CustomControls;
using CocktailApp.ViewModels;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionsView : CustomContentView
    {
        public PromotionsView()
        {
            InitializeComponent();
            TemplateId = 2;
            ListviewPromos.OnSwipe += ListviewPromos_OnSwipe;
            // The view model receives this view's Navigation so it can push pages itself.
            BindingContext = new PromotionsViewModel(Navigation);
        }

        private void ListviewPromos_OnSwipe(object sender, CocktailApp.CustomControls.Swipe swipe, double YPosition, double LastTop)
        {
            // An up swipe sends 2, this view's own TemplateId, and a down swipe sends 3; any other
            // swipe value sends nothing.
            switch (swipe)
            {
                case Swipe.DownSwipe:
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
                    break;
                case Swipe.UpSwipe:
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
                    break;
            }
        }
    }
}
