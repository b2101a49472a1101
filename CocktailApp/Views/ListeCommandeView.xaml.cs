/*
 * Shows the order list with a view model given this view's Navigation, and turns vertical swipes
 * on the list into LOADTEMPLATE messages for template 3 or 2.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ListeCommandeView : CustomContentView
    {
		public ListeCommandeView ()
		{
			InitializeComponent ();
            // 2 is also the value an up swipe sends, so swiping up requests this same template.
            TemplateId = 2;

            ListviewCommande.OnSwipe += ListviewCommande_OnSwipe;
            BindingContext = new ListeCommandeViewModel(Navigation);
        }

        private void ListviewCommande_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // Any other Swipe value sends no message.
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
