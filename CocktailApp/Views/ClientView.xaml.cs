namespace CocktailApp.Views
{
    using CocktailApp.CustomControls;
    using CocktailApp.Messages;
    using CocktailApp.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Class ClientView.
    /// Implements the <see cref="CustomContentView" />
    /// </summary>
    /// <seealso cref="CustomContentView" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClientView : CustomContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientView"/> class.
        /// </summary>
        public ClientView()
        {
            this.InitializeComponent();
            this.TemplateId = 2;
            this.ListviewClient.OnSwipe += this.ListviewClient_OnSwipe;
            // The view model is assigned last, after the XAML tree is built and the swipe handler
            // is attached.
            this.BindingContext = new ClientViewModel(this.Navigation);
        }

        /// <summary>
        /// Handles the OnSwipe event of the ListviewClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="swipe">The swipe.</param>
        /// <param name="YPosition">The y position.</param>
        /// <param name="LastTop">The last top.</param>
        private void ListviewClient_OnSwipe(object sender, Swipe swipe, double YPosition, double LastTop)
        {
            // A down swipe requests template 3 and an up swipe template 2, the same pair as the
            // other list views, so change them together. Any other swipe value is ignored.
            if (swipe == Swipe.DownSwipe)
            {
                MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 3);
            }
            else if (swipe == Swipe.UpSwipe)
            {
                MessagingCenter.Send(new NavigationMessage(), "LOADTEMPLATE", 2);
            }
        }
    }
}
