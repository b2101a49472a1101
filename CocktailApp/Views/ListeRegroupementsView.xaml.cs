/*
 * A list view of regroupements that binds to a ListeRegroupementsViewModel built with the page's
 * Navigation, optionally seeded with one regroupement. Vertical swipes on the flow list are turned
 * into "LOADTEMPLATE" messages through MessagingCenter, carrying a template number.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListeRegroupementsView : CustomContentView
    {
        public ListeRegroupementsView()
        {
            InitializeComponent();

            // Equals the number this view sends on an up swipe.
            TemplateId = 2;

            this.BindingContext = new ListeRegroupementsViewModel(Navigation);

            FlowlistviewRegroupements.OnSwipe += FlowlistviewRegroupements_OnSwipe;
        }

        public ListeRegroupementsView(RegroupementViewModelWrapper regroupement)
        {
            InitializeComponent();

            TemplateId = 2;

            // Matches the parameterless constructor except that the given regroupement is also
            // passed to the view model.
            this.BindingContext = new ListeRegroupementsViewModel(Navigation, regroupement);

            FlowlistviewRegroupements.OnSwipe += FlowlistviewRegroupements_OnSwipe;
        }

        /// <summary>
        /// Only down and up swipes publish a message, and YPosition and LastTop are not used.
        /// </summary>
        private void FlowlistviewRegroupements_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            switch (swipe)
            {
                case Swipe.DownSwipe:
                    // Subscribers registered for NavigationMessage under "LOADTEMPLATE" receive 3.
                    MessagingCenter.Send<NavigationMessage, int>(new NavigationMessage(), "LOADTEMPLATE", 3);
                    break;
                case Swipe.UpSwipe:
                    MessagingCenter.Send<NavigationMessage, int>(new NavigationMessage(), "LOADTEMPLATE", 2);
                    break;
                default:
                    break;
            }
        }
    }
}
