/*
 * A view that turns swipes on its list into "LOADTEMPLATE" messages: a down swipe requests
 * template 3 and an up swipe requests template 2.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RgptFamillesView : CustomContentView
    {
        public RgptFamillesView()
        {
            InitializeComponent();

            // This view's own template number, which is the same number an up swipe requests.
            this.TemplateId = 2;

            FlowlistviewRgptFamilles.OnSwipe += FlowlistviewRgptFamilles_OnSwipe;
            // The view model receives this view's Navigation object.
            BindingContext = new RgptFamillesViewModel(Navigation);
        }

        private void FlowlistviewRgptFamilles_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // Any other swipe kind sends nothing, and the position arguments are never read.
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
