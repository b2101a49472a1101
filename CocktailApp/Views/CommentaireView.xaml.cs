/*
 * Loads the matching comment from the profile database, or builds an unsaved one with Code 0 from
 * the same seven values. It binds the comment to the popup, writes it on Valider and closes on
 * either button.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    // Commentaire d'une commande (CommandeCommentaire) à l'emplacement et la ligne donnés.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommentaireView : PopupPage
    {
        public CommentaireView(int codeCommande, string emplacement, int codeLigne, string impressionFacture, string impressionBordereau, string impressionLivreur)
        {
            this.InitializeComponent();

            // The lookup uses all seven arguments as keys. When nothing matches, the new entity
            // carries the same values, so saving it creates the row that this lookup would find
            // next time.
            var commentaire = CommandeCommentaireBusinessModel.GetByCodeCommandeAndEmplacementAndCodeLigne(AppEnvironment.Instance.GetProfileDatabaseFile(), codeCommande, emplacement, codeLigne, impressionFacture, impressionBordereau, impressionLivreur)
                ?? new CommandeCommentaireEntity { Code = 0, CodeCommande = codeCommande, Emplacement = emplacement, CodeLigne = codeLigne, ImpressionFacture = impressionFacture, ImpressionBordereau = impressionBordereau, ImpressionLivreur = impressionLivreur };
            this.BindingContext = commentaire;

            this.ValiderButton.Clicked += async (sender, e) =>
            {
                // Code 0 marks a comment not yet stored, so it is inserted; any other code is
                // updated in place.
                if (commentaire.Code == 0)
                {
                    CommandeCommentaireBusinessModel.Insert(AppEnvironment.Instance.GetProfileDatabaseFile(), commentaire);
                }
                else
                {
                    CommandeCommentaireBusinessModel.Update(AppEnvironment.Instance.GetProfileDatabaseFile(), commentaire);
                }
                // The popup closes only after the database call has returned.
                await this.Navigation.PopPopupAsync();
            };
            // Annuler closes without writing anything to the database.
            this.AnnulerButton.Clicked += async (sender, e) => await this.Navigation.PopPopupAsync();
        }
    }
}
