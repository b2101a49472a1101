/*
 * Builds the document list once, when the popup is constructed. A tap downloads the chosen
 * document; on failure the user gets a short alert and nothing opens. Fermer pops the popup.
 */
using System;
using System.Linq;
using System.Threading;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Services;
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    // Les documents d'un article (images de type ARTICLE dont l'extension est un document) ; un document touché
    // est téléchargé (SynchroService.GetImage) puis ouvert par CarouselImageViewModel.ImageCommand (copié dans le dossier externe).
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfListView : PopupPage
    {
        public PdfListView(int codeArticle)
        {
            this.InitializeComponent();
            // The list is filtered after Select because TypeFichier is read on the wrapper. ToList
            // fixes the items at construction, so later database changes do not show until the
            // popup is rebuilt.
            this.ListviewPdf.ItemsSource = ImageBusinessModel.GetByTypeAndCodeFichier(AppEnvironment.Instance.GetProfileDatabaseFile(), "ARTICLE", codeArticle)
                .OrderBy(item => item.Ordre)
                .Select(item => new ImageViewModelWrapper(item))
                .Where(item => item.TypeFichier == 2)
                .ToList();
            this.ListviewPdf.ItemTapped += async (sender, e) =>
            {
                try
                {
                    // A new SynchroService is created for each tap, authenticated for the current
                    // user without a cancellation token.
                    var synchroService = new SynchroService(AppEnvironment.Instance);
                    await synchroService.GetImage(synchroService.SetUserAuthentification(AppEnvironment.Instance.Utilisateur, CancellationToken.None, "", true), "article", ((ImageViewModelWrapper)e.Item).Code);
                }
                catch (Exception)
                {
                    DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Une erreur est survenue lors de la récupération du document");
                    return;
                }
                // A throwaway CarouselImageViewModel is built only to run its ImageCommand on the
                // tapped item. This happens only after the download succeeded.
                new CarouselImageViewModel(this.Navigation, "ARTICLE", codeArticle).ImageCommand.Execute(e.Item);
            };
            this.FermerButton.Clicked += async (sender, e) => await this.Navigation.PopPopupAsync();
        }
    }
}
