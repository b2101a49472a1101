/*
 * Sets up a list view whose item template and swipe handling are assigned in code, with a view
 * model that receives this view's Navigation. Vertical swipes on the list send a LOADTEMPLATE
 * message carrying a number, 2 for up and 3 for down.
 */
using CocktailApp.CustomControls;
using CocktailApp.Messages;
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
            this.TemplateId = 2;
            // ListviewTransfert only exists once InitializeComponent has run, so this must follow
            // it.
            this.ListviewTransfert.ItemTemplate = this.LoadDataTemplate();
            // Plain assignment, so this replaces any handler set earlier.
            this.ListviewTransfert.OnSwipe = this.ListviewTransfert_OnSwipe;
            this.BindingContext = new TransfertViewModel(this.Navigation);
        }
        private void ListviewTransfert_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // Swipe values other than up and down send no message.
            switch (swipe)
            {
                case Swipe.UpSwipe: //LOAD TEMPLATE FROM PARENT
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
                    break;
                case Swipe.DownSwipe: //LOAD TEMPLATE FROM PARENT
                    MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
                    break;
            }
        }
    }
}
