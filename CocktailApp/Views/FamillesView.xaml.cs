/*
 * Shows a list of families whose view model is built from a grouping code, and turns vertical
 * swipes on that list into "LOADTEMPLATE" requests sent through MessagingCenter.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
using CocktailApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FamillesView : CustomContentView
    {
        #region Constructor

        /// <summary>
        /// Never delete this constructor
        /// </summary>
        private FamillesView()
        {
            this.InitializeComponent();

            this.TemplateId = 2;

            this.FlowlistviewFamilles.OnSwipe += this.FlowlistviewFamilles_OnSwipe;
        }

        public FamillesView(int codeRegroupementFamille) : this()
        {
            // Chaining through this() means the XAML and the swipe handler are set up before the
            // view model is bound.
            this.BindingContext = new FamillesViewModel(this.Navigation, codeRegroupementFamille);
        }

        #endregion

        #region Private Methods

        private void FlowlistviewFamilles_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // Swipes other than up or down are ignored.
            switch (swipe)
            {
                case Swipe.DownSwipe:
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
                    break;

                case Swipe.UpSwipe:
                    // An up swipe requests template 2, the same value this view sets as its own
                    // TemplateId.
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
                    break;

                default: break;
            }
        }

        #endregion
    }
}
