using System;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CocktailApp.Views
{
    // Les documents d'un article (images de type ARTICLE dont l'extension est un document) ; un document touché
    // est copié dans le dossier externe et ouvert, comme dans CarouselImageViewModel.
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
            this.ListviewPdf.ItemTapped += this.ListviewPdf_ItemTapped;
            this.FermerButton.Clicked += async (sender, e) => await this.Navigation.PopPopupAsync();
        }

        private async void ListviewPdf_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ImageViewModelWrapper document = e.Item as ImageViewModelWrapper;
            await this.Navigation.PopPopupAsync();

            IFileUtility fileUtility = DependencyEnvironment.Container.GetInstance<IFileUtility>();
            string output_directory = fileUtility.GetExternalFolder();
            fileUtility.CreateFolder(output_directory);
            string temp_nom = (string.IsNullOrWhiteSpace(document.Nom) ? Guid.NewGuid().ToString() : document.Nom);
            string output_file = output_directory + fileUtility.GetDirectorySeparator() + temp_nom + "." + document.Extension;
            fileUtility.SaveFile(output_file, document.PictureData, true);
            fileUtility.OpenPDF(output_file);
        }
    }
}
