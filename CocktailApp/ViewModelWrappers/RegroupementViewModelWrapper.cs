/*
 * Wraps one of three catalogue entities in a single shape for display and records in Type which
 * kind it came from. When PictureData is first read, Type chooses the image key; the picture is
 * then loaded from the current profile database and kept once found. When no picture exists, a
 * default SVG is shown.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.ViewModels;
using FFImageLoading.Svg.Forms;
using System;
using System.IO;

namespace CocktailApp.ViewModelWrappers
{
    // Une case de l'arbre du catalogue : un regroupement d'articles, un regroupement famille ou une famille.
    public class RegroupementViewModelWrapper : BaseViewModel
    {
        private byte[] _PictureData;

        public RegroupementViewModelWrapper()
        {
        }

        public RegroupementViewModelWrapper(RegroupementArticleEntity regroupementArticle)
        {
            Code = regroupementArticle.Code;
            Libelle = regroupementArticle.Libelle;
            Type = "REGROUPEMENTARTICLE";
            Ordre = regroupementArticle.Ordre;
        }

        /// <summary>
        /// Ordre is copied only from article groupings, so it stays 0 for family groupings and
        /// families.
        /// </summary>
        public RegroupementViewModelWrapper(RegroupementFamilleEntity regroupementFamille)
        {
            Code = regroupementFamille.Code;
            Libelle = regroupementFamille.Libelle;
            Type = "REGROUPEMENTFAMILLE";
        }

        public RegroupementViewModelWrapper(FamilleEntity famille)
        {
            Code = famille.Code;
            Libelle = famille.Libelle;
            Type = "FAMILLE";
        }

        public int Code { get; set; }

        public string Libelle { get; set; }

        public string Type { get; set; }

        public int Ordre { get; set; }

        public byte[] PictureData
        {
            get
            {
                if (_PictureData == null)
                {
                    try
                    {
                        // Maps the display type to the image type: REGROUPEMENTARTICLE gives
                        // RARTICLE, REGROUPEMENTFAMILLE gives RFAMILLE, and anything else,
                        // including FAMILLE or an empty Type, gives FAMILLE.
                        string type = Type == "REGROUPEMENTARTICLE" ? "RARTICLE" : Type == "REGROUPEMENTFAMILLE" ? "RFAMILLE" : "FAMILLE";
                        _PictureData = new ImageViewModelWrapper(ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(AppEnvironment.Instance.GetProfileDatabaseFile(), type, Code, 1)).PictureData;
                    }
                    catch (Exception)
                    {
                        // Any lookup failure is treated as having no picture; since null is not
                        // cached, the next read tries again.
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
                // With no picture bytes, the same embedded default category SVG as for family
                // groupings is used.
                if (PictureData == null)
                    return SvgImageSource.FromResource("CocktailApp.Resources.categorie_defaut.svg");

                return SvgImageSource.FromStream(() => new MemoryStream(PictureData));
            }
        }
    }
}
