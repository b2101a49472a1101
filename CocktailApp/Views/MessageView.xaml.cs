/*
 * Fills its labels, loading indicator and buttons from the constructor arguments. It only raises
 * OnOk or OnClose when a button is clicked, and never closes itself; that is left to the event
 * handlers.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    /// <summary>
    /// The sender passed is the MessageView itself, so a handler can close or inspect the popup
    /// that raised it.
    /// </summary>
    public delegate void MessageViewEventHandler(object sender);

    // Fenêtre de message : titre, message, attente en cours, boutons OK / fermer (cachés sans texte).
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageView : PopupPage
    {
        public event MessageViewEventHandler OnOk;

        public event MessageViewEventHandler OnClose;

        public MessageView(string titre, string sousTitre, string detail, string message, bool isChargement, string okTexte, string closeTexte, object parametre = null)
        {
            this.InitializeComponent();

            this.TitreLabel.Text = titre;
            this.SousTitreLabel.Text = sousTitre;
            // The sub-title and detail are hidden when null or empty.
            this.SousTitreLabel.IsVisible = !string.IsNullOrEmpty(sousTitre);
            this.DetailLabel.Text = detail;
            this.DetailLabel.IsVisible = !string.IsNullOrEmpty(detail);
            this.MessageLabel.Text = message;
            // The indicator both spins and shows only when isChargement is true.
            this.ChargementIndicator.IsRunning = isChargement;
            this.ChargementIndicator.IsVisible = isChargement;
            this.OkButton.Text = okTexte;
            // The buttons are hidden only for null text, so an empty string still shows an empty
            // button.
            this.OkButton.IsVisible = okTexte != null;
            this.CloseButton.Text = closeTexte;
            this.CloseButton.IsVisible = closeTexte != null;

            // With no handler attached, the ?. makes a click do nothing.
            this.OkButton.Clicked += (sender, e) => this.OnOk?.Invoke(this);
            this.CloseButton.Clicked += (sender, e) => this.OnClose?.Invoke(this);
        }
    }
}
