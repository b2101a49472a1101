/*
 * Shows the images stored for one product or promotion in a popup carousel, with previous/next
 * arrows and a close action. The constructor keeps the type code, picks the title from it and
 * loads the matching images, in their stored order, from the profile database. Only images whose
 * extension is a known image type and whose wrapper yields picture data are kept. Every change to
 * Position recomputes which arrows are visible. Tapping an image whose extension is a document
 * type closes the popup, writes the bytes to a file in an external folder and opens that file.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class CarouselImageViewModel : BaseViewModel
    {
        readonly INavigation _navigation;

        /// <summary>
        /// Type code used twice: to choose the title and as the type filter in the image query.
        /// </summary>
        string _type;
        #region Properties / Attributs

        // Propriété liée au titre.
        string _ViewTitle;

        // Propriété liée aux images de la vue.
        ObservableCollection<ImageViewModelWrapper> _Images;

        // Propriété liée à la pagination.
        bool _ProduitPrecedentIsVisible;
        bool _ProduitSuivantIsVisible;
        int _Position;

        // Propriété liée aux commandes de la page.
        ICommand _CroixCommand;
        ICommand _FermerCommand;
        ICommand _ProduitPrecedentCommand;
        ICommand _ProduitSuivantCommand;
        ICommand _ImageCommand;

        #endregion

        #region Constructeur / Init

        /// <summary>
        /// "ARTICLE" and "WEBMEA" set a title; any other type leaves ViewTitle null. Position is
        /// set before Load, while Images is still null, so at that point both arrows are hidden.
        /// </summary>
        public CarouselImageViewModel(INavigation navigation, string type, int code)
        {
            _navigation = navigation;
            _type = type;
            switch (_type)
            {
                case "ARTICLE":
                    ViewTitle = "IMAGES PRODUIT";
                    break;
                case "WEBMEA":
                    ViewTitle = "IMAGES PROMOTION";
                    break;
            }
            Position = 0;
            Load(code);
        }

        /// <summary>
        /// The extension is lowercased before the lookup in the image MIME table, so "JPG" and
        /// "jpg" are treated alike. Entries whose wrapper has null PictureData are dropped.
        /// </summary>
        void Load(int code)
        {
            Images = new ObservableCollection<ImageViewModelWrapper>();
            foreach (ImageEntity image in ImageBusinessModel.GetByTypeAndCodeFichier(AppEnvironment.Instance.GetProfileDatabaseFile(), _type, code)
                .OrderBy(item => item.Ordre))
            {
                if (AppConstants.ImageMimeTypes.ContainsKey(image.Extension.ToLower()))
                {
                    ImageViewModelWrapper wrapper = new ImageViewModelWrapper(image);
                    if (wrapper.PictureData != null)
                        Images.Add(wrapper);
                }
            }
            // Needed because the Position setter in the constructor ran before any images existed;
            // without this call both arrows would stay hidden.
            SetPaginationVisibility();
        }

        #endregion

        #region Logique générale

        async void Close()
        {
            await _navigation.PopPopupAsync();
        }

        /// <summary>
        /// With 3 images: Position 0 hides previous and shows next, 1 shows both, and 2 shows
        /// previous and hides next. With 1 image, both are hidden. With a null or empty list, both
        /// are hidden.
        /// </summary>
        void SetPaginationVisibility()
        {
            if (Images != null && Images.Count != 0)
            {
                if (Position == 0)
                    ProduitPrecedentIsVisible = false;
                else
                    ProduitPrecedentIsVisible = true;

                if (Position == Images.Count - 1)
                    ProduitSuivantIsVisible = false;
                else
                    ProduitSuivantIsVisible = true;
            }
            else
            {
                ProduitPrecedentIsVisible = false;
                ProduitSuivantIsVisible = false;
            }
        }

        #endregion

        #region Mise à jour des propriétés

        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged(nameof(ViewTitle));
            }
        }

        public ObservableCollection<ImageViewModelWrapper> Images
        {
            get { return _Images; }
            set
            {
                _Images = value;
                RaisePropertyChanged(nameof(Images));
            }
        }

        public bool ProduitPrecedentIsVisible
        {
            get { return _ProduitPrecedentIsVisible; }
            set
            {
                _ProduitPrecedentIsVisible = value;
                RaisePropertyChanged(nameof(ProduitPrecedentIsVisible));
            }
        }

        public bool ProduitSuivantIsVisible
        {
            get { return _ProduitSuivantIsVisible; }
            set
            {
                _ProduitSuivantIsVisible = value;
                RaisePropertyChanged(nameof(ProduitSuivantIsVisible));
            }
        }

        public int Position
        {
            get { return _Position; }
            // Visibility is recomputed before the change is raised, so both arrows are already up
            // to date when bound views react to Position.
            set
            {
                _Position = value;
                SetPaginationVisibility();
                RaisePropertyChanged(nameof(Position));
            }
        }

        #endregion

        #region Commandes de la page

        /// <summary>
        /// Created on first access and reused on later reads; the close icon and the close button
        /// share the same Close behaviour.
        /// </summary>
        public ICommand CroixCommand { get { _CroixCommand = _CroixCommand ?? new RelayCommand(DoCroixCommand); return _CroixCommand; } }

        void DoCroixCommand(object param)
        {
            Close();
        }

        public ICommand FermerCommand { get { _FermerCommand = _FermerCommand ?? new RelayCommand(DoFermerCommand); return _FermerCommand; } }

        void DoFermerCommand(object param)
        {
            Close();
        }

        public ICommand ProduitPrecedentCommand { get { _ProduitPrecedentCommand = _ProduitPrecedentCommand ?? new RelayCommand(DoProduitPrecedentCommand); return _ProduitPrecedentCommand; } }

        void DoProduitPrecedentCommand(object param)
        {
            // The guard keeps Position from going below 0, even if the arrow is triggered while
            // hidden.
            if (Position > 0)
                Position -= 1;
        }

        public ICommand ProduitSuivantCommand { get { _ProduitSuivantCommand = _ProduitSuivantCommand ?? new RelayCommand(DoProduitSuivantCommand); return _ProduitSuivantCommand; } }

        void DoProduitSuivantCommand(object param)
        {
            // The bound is Images.Count - 1. With an empty list that is -1, so Position never
            // moves.
            if (Position < Images.Count - 1)
                Position += 1;
        }

        public ICommand ImageCommand { get { _ImageCommand = _ImageCommand ?? new RelayCommand(DoImageCommand); return _ImageCommand; } }

        /// <summary>
        /// The parameter is expected to be the tapped image wrapper. Extensions missing from the
        /// document MIME table are ignored, and the popup stays open.
        /// </summary>
        async void DoImageCommand(object param)
        {
            ImageViewModelWrapper image = param as ImageViewModelWrapper;

            // si le fichier n'est pas un dpocument on le traite pas (traitement actuel)
            if (AppConstants.DocumentMimeTypes.ContainsKey(image.Extension.ToLower()))
            {
                // The popup is closed before the file is written and opened.
                await _navigation.PopPopupAsync();

                // on genere le repertoire temporaire
                string output_directory = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetExternalFolder();
                DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(output_directory);
                // on genere le path du fichier temporaire
                string temp_nom = (string.IsNullOrWhiteSpace(image.Nom) ? Guid.NewGuid().ToString() : image.Nom);
                // For example, folder "/ext", separator "/", Nom "fiche" and extension "pdf" give
                // "/ext/fiche.pdf". The extension keeps its original case here.
                string output_file = output_directory + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + temp_nom + "." + image.Extension;
                // on empile le doc dedans...
                DependencyEnvironment.Container.GetInstance<IFileUtility>().SaveFile(output_file, image.PictureData, true);
                // The same file path just written is passed to OpenPDF for display.
                DependencyEnvironment.Container.GetInstance<IFileUtility>().OpenPDF(output_file);
            }
        }
        #endregion
    }
}
