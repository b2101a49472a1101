using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.ViewModels;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    // Les documents d'un article (images de type ARTICLE dont l'extension est un document) ; un document touché
    // est ouvert par CarouselImageViewModel.ImageCommand (copié dans le dossier externe).
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfListView : PopupPage
    {
        public PdfListView(int codeArticle)
        {
            this.InitializeComponent();
            this.ListviewPdf.ItemsSource = ImageBusinessModel.GetByTypeAndCodeFichier(AppEnvironment.Instance.GetProfileDatabaseFile(), "ARTICLE", codeArticle)
                .OrderBy(item => item.Ordre)
                .Select(item => new ImageViewModelWrapper(item))
                .Where(item => item.TypeFichier == 2)
                .ToList();
            this.ListviewPdf.ItemTapped += (sender, e) => new CarouselImageViewModel(this.Navigation, "ARTICLE", codeArticle).ImageCommand.Execute(e.Item);
            this.FermerButton.Clicked += async (sender, e) => await this.Navigation.PopPopupAsync();
        }
    }
}
