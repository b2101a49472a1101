/*
 * Shows a catalogue list whose swipes are broadcast as "LOADTEMPLATE" messages through
 * MessagingCenter. Each public constructor first chains to the private one for the shared setup,
 * then attaches a CatalogueViewModel built from this view's Navigation and its own arguments.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\CatalogueView.xaml")]
    public partial class CatalogueView : CustomContentView
    {
        /// <summary>
        /// Runs before every public constructor body, so the list and its swipe handler exist
        /// before BindingContext is assigned.
        /// </summary>
        private CatalogueView():base()
        {
            InitializeComponent();
            TemplateId = 2;
            ListviewCatalogue.OnSwipe += ListviewCatalogue_OnSwipe;
            ListviewCatalogue.HeaderTemplate = new DataTemplate(LoadMiseEnAvantTemplate);
        }
        /// <summary>
        /// With no argument, type is an empty string.
        /// </summary>
        public CatalogueView(string type = "") : this()
        {
            BindingContext = new CatalogueViewModel(Navigation, type);
        }
        public CatalogueView(string type, int code) : this()
        {
            BindingContext = new CatalogueViewModel(Navigation, type, code);
        }
        public CatalogueView(string type, string text) : this()
        {
            BindingContext = new CatalogueViewModel(Navigation, type, text);
        }

        private void ListviewCatalogue_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // A down swipe sends 3 and an up swipe sends 2, the same value as TemplateId; any
            // other swipe sends nothing.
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
