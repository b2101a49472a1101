/*
 * Wraps an IFamille record for binding; the setters notify both the property itself and the
 * members derived from it. Besides the three copied values, it resolves on demand the family's
 * grouping from the profile database and the family picture from the profile picture folder.
 * PictureStream falls back from the family's own picture to the grouping's picture, and then to a
 * bundled default icon. NormalizedLibelle gives a search form of Libelle and is announced by the
 * Libelle setter.
 */
using CocktailApp.Commons;
using CocktailApp.ViewModels;
using System;
using CocktailApp.Model.Interfaces;
using System.IO;
using Xamarin.Forms;
using FFImageLoading.Svg.Forms;
using CocktailApp.Services;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Common.Extensions;

namespace CocktailApp.ViewModelWrappers
{
    public class FamilleViewModelWrapper : BaseViewModel, IFamille
    {
        #region Attributes
        private int _Code;
        private string _Libelle;
        private int _CodeRgptFamille;
        /// <summary>
        /// Cached grouping, kept only while its Code equals CodeRgptFamille; otherwise the getter
        /// reloads it.
        /// </summary>
        private RegroupementFamilleViewModelWrapper _RegroupementFamille;

        /// <summary>
        /// Null means not loaded yet or the last load failed; either way the next PictureData read
        /// repeats the lookup.
        /// </summary>
        private byte[] _PictureData;
        private object _PictureStream;
        #endregion

        #region Constructor

        public FamilleViewModelWrapper()
        {

        }

        /// <summary>
        /// Copies only Code, Libelle and CodeRgptFamille. The grouping and the picture are loaded
        /// the first time they are read.
        /// </summary>
        public FamilleViewModelWrapper(IFamille famille)
        {
            Code = famille.Code;
            Libelle = famille.Libelle;
            CodeRgptFamille = famille.CodeRgptFamille;
        }
        #endregion

        #region Methods

        #endregion

        #region Properties

        /// <summary>
        /// Code
        /// </summary>
        public int Code
        {
            get
            {
                return _Code;
            }

            set
            {
                _Code = value;
                RaisePropertyChanged("Code");
            }
        }


        /// <summary>
        /// Libelle
        /// </summary>
        public string Libelle
        {
            get
            {
                return _Libelle;
            }

            set
            {
                _Libelle = value;
                RaisePropertyChanged("Libelle");
                // NormalizedLibelle is derived from Libelle and has no setter, so its change is
                // announced here.
                RaisePropertyChanged("NormalizedLibelle");
            }
        }


        /// <summary>
        /// CodeRgptFamille
        /// </summary>
        public int CodeRgptFamille
        {
            get
            {
                return _CodeRgptFamille;
            }

            set
            {
                _CodeRgptFamille = value;
                RaisePropertyChanged("CodeRgptFamille");
                // Also announces RegroupementFamille, since that property is resolved from this
                // code and has no setter.
                RaisePropertyChanged("RegroupementFamille");
            }
        }

        /// <summary>
        /// Regroupement familles
        /// </summary>
        public RegroupementFamilleViewModelWrapper RegroupementFamille
        {
            get
            {
                // Reloads when nothing is cached or the cached grouping belongs to another code.
                // For example, if CodeRgptFamille changes from 3 to 5 after grouping 3 was loaded,
                // the next read fetches grouping 5.
                if (_RegroupementFamille == null || _RegroupementFamille.Code != CodeRgptFamille)
                {
                    // A code of 0 or below means no grouping: no database query is made and null
                    // is returned, which sends PictureStream to the default icon.
                    if (CodeRgptFamille > 0)
                    {
                        _RegroupementFamille = new RegroupementFamilleViewModelWrapper(
                            RegroupementFamilleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), CodeRgptFamille));
                    }
                    else
                    {
                        _RegroupementFamille = null;
                    }
                }

                return _RegroupementFamille;
            }
        }

        /// <summary>
        /// Picture data
        /// </summary>
        public byte[] PictureData
        {
            get
            {
                if (_PictureData == null)
                {
                    try
                    {
                        // Looks up the image record for type "FAMILLE" with this family's Code and
                        // order 1. It then reads <picture
                        // folder><separator>famille<separator><image Code>.<image Extension>. If
                        // the lookup yields null, reading image.Code throws and is caught below.
                        var image = ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(AppEnvironment.Instance.GetProfileDatabaseFile(), "FAMILLE", Code, 1);
                        _PictureData = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFile(AppEnvironment.Instance.GetProfilePictureFolder() +
                            DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "famille" + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + image.Code + "." + image.Extension);
                    }
                    catch (Exception)
                    {
                        // Any failure leaves null, which sends PictureStream down its fallback
                        // chain.
                        _PictureData = null;
                    }
                }

                return _PictureData;
            }
        }

        /// <summary>
        /// Image from famille or from regroupement famille otherwise
        /// </summary>
        public object PictureStream
        {
            get
            {
                // Uses the family's own picture first. Without one, it delegates to the grouping's
                // PictureStream, and only when there is no grouping does it use the embedded
                // category default SVG.
                if (PictureData == null)
                {
                    if (RegroupementFamille != null)
                    {
                        return RegroupementFamille.PictureStream;
                    }
                    else
                    {
                        return SvgImageSource.FromResource("CocktailApp.Resources.categorie_defaut.svg");
                    }
                }
                else
                {
                    // The family's own bytes are always wrapped as an SVG source, whatever
                    // extension the image record has. The factory opens a new MemoryStream over
                    // PictureData each time it runs.
                    _PictureStream = SvgImageSource.FromStream(() => { return new MemoryStream(PictureData); });
                    return _PictureStream;
                }
            }
        }

        /// <summary>
        /// Libellé formaté pour les recherches (sans accents, en minuscules)
        /// </summary>
        public string NormalizedLibelle
        {
            get
            {
                // Applies the RemoveDiacritics extension to Libelle, then lower-cases the result
                // with the current culture's rules.
                return Libelle.RemoveDiacritics().ToLower();
            }
        }

        #endregion
    }
}
