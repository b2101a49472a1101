/*
 * Presents a family grouping of the catalogue with a normalised label and a picture. The picture
 * bytes come from the image table of the current profile database, using type RFAMILLE, this Code
 * and order 1. They are loaded on first read and kept; when there is no picture, an embedded
 * default SVG is shown instead.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Common.Extensions;
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using FFImageLoading.Svg.Forms;
using System;
using System.IO;

namespace CocktailApp.ViewModelWrappers
{
    public class RegroupementFamilleViewModelWrapper : BaseViewModel, IRegroupementFamille
    {
        private byte[] _PictureData;

        public RegroupementFamilleViewModelWrapper()
        {
        }

        public RegroupementFamilleViewModelWrapper(IRegroupementFamille regroupementFamille)
        {
            Code = regroupementFamille.Code;
            Libelle = regroupementFamille.Libelle;
            ConditionsSpecifiquesClient = regroupementFamille.ConditionsSpecifiquesClient;
            AfficheFamilles = regroupementFamille.AfficheFamilles;
        }

        public int Code { get; set; }

        public string Libelle { get; set; }

        public string ConditionsSpecifiquesClient { get; set; }

        public string AfficheFamilles { get; set; }

        /// <summary>
        /// Lower-cased label for comparisons, recomputed on each read.
        /// </summary>
        public string NormalizedLibelle => Libelle.RemoveDiacritics().ToLower();

        public byte[] PictureData
        {
            get
            {
                // A null result, whether from a missing image or a caught exception, is not
                // remembered, so every later read queries the database again.
                if (_PictureData == null)
                {
                    try
                    {
                        _PictureData = new ImageViewModelWrapper(ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(AppEnvironment.Instance.GetProfileDatabaseFile(), "RFAMILLE", Code, 1)).PictureData;
                    }
                    catch (Exception)
                    {
                        _PictureData = null;
                    }
                }

                return _PictureData;
            }
        }

        public object PictureStream
        {
            get
            {
                // With no image data, the embedded default category SVG is used.
                if (PictureData == null)
                    return SvgImageSource.FromResource("CocktailApp.Resources.categorie_defaut.svg");

                // The factory opens a fresh stream over the bytes each time the image source is
                // loaded.
                return SvgImageSource.FromStream(() => new MemoryStream(PictureData));
            }
        }
    }
}
