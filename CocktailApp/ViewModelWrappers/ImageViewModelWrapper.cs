/*
 * Wraps an IImage record for binding and turns it into a displayable picture. PictureData maps the
 * image Type to a subfolder of the profile picture folder and lazily reads <Code>.<Extension> from
 * there. TypeFichier classifies the extension against the image and document MIME tables.
 * PictureStream combines the two: image bytes become an SVG or bitmap source depending on the
 * extension, documents get a bundled PDF icon, and anything else gives null. Extension must be set
 * before TypeFichier or PictureStream is read.
 */
using CocktailApp.Commons;
using CocktailApp.ViewModels;
using System;
using CocktailApp.Model.Interfaces;
using System.IO;
using Xamarin.Forms;
using FFImageLoading.Svg.Forms;
using CocktailApp.Services;
using System.Data.Common;

namespace CocktailApp.ViewModelWrappers
{
    public class ImageViewModelWrapper : BaseViewModel, IImage
    {
        #region Attributes
        private int _Code;
        private string _Type;
        private int _CodeFichier;
        private string _Extension;
        private int _Ordre;
        private string _TsReference;
        private string _Nom;

        /// <summary>
        /// Cache for the picture bytes. Null means not loaded yet or the last load failed, and the
        /// next read retries.
        /// </summary>
        private byte[] _PictureData;
        private object _PictureStream;
        #endregion

        #region Constructor

        public ImageViewModelWrapper()
        {

        }

        /// <summary>
        /// Copies the seven IImage values through the setters. The picture bytes are not copied and
        /// are loaded on first access.
        /// </summary>
        public ImageViewModelWrapper(IImage image)
        {
            Code = image.Code;
            Type = image.Type;
            CodeFichier = image.CodeFichier;
            Extension = image.Extension;
            Ordre = image.Ordre;
            TsReference = image.TsReference;
            Nom = image.Nom;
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
        /// Type
        /// </summary>
        public string Type
        {
            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
                RaisePropertyChanged("Type");
            }
        }


        /// <summary>
        /// CodeFichier
        /// </summary>
        public int CodeFichier
        {
            get
            {
                return _CodeFichier;
            }

            set
            {
                _CodeFichier = value;
                RaisePropertyChanged("CodeFichier");
            }
        }


        /// <summary>
        /// Extension
        /// </summary>
        public string Extension
        {
            get
            {
                return _Extension;
            }

            set
            {
                _Extension = value;
                RaisePropertyChanged("Extension");
            }
        }


        /// <summary>
        /// Ordre
        /// </summary>
        public int Ordre
        {
            get
            {
                return _Ordre;
            }

            set
            {
                _Ordre = value;
                RaisePropertyChanged("Ordre");
            }
        }


        /// <summary>
        /// TsReference
        /// </summary>
        public string TsReference
        {
            get
            {
                return _TsReference;
            }

            set
            {
                _TsReference = value;
                RaisePropertyChanged("TsReference");
            }
        }


        /// <summary>
        /// Nom
        /// </summary>
        public string Nom
        {
            get
            {
                return _Nom;
            }

            set
            {
                _Nom = value;
                RaisePropertyChanged("Nom");
            }
        }

        /// <summary>
        /// Image data
        /// </summary>
        public byte[] PictureData
        {
            // Loads once and caches the bytes. For example, Type "ARTICLE", Code 57 and Extension
            // "jpg" read <picture folder><separator>article<separator>57.jpg. The file name uses
            // this record's own Code, not CodeFichier.
            get
            {
                if (_PictureData == null)
                {
                    try
                    {
                        string folderName = string.Empty;
                        // Type must match one of the upper-case values exactly. Any other value,
                        // including null or a different letter case, leaves folderName at
                        // string.Empty, and the read still goes ahead with that segment.
                        switch(Type)
                        {
                            case "ARTICLE": folderName = "article"; break;
                            case "RFAMILLE": folderName = "rfamille"; break;
                            case "FAMILLE": folderName = "famille"; break;
                            case "RARTICLE": folderName = "rarticle"; break;
                            case "SOCIETE": folderName = "societe"; break;
                            // WEBMEA is the only type whose folder is not simply its lower-cased
                            // type name; it maps to "miseenavant".
                            case "WEBMEA": folderName = "miseenavant"; break;
                            case "CATEXT": folderName = "catext"; break;
                            case "ARTSPEC": folderName = "artspec"; break;
                        }
                        _PictureData = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFile(AppEnvironment.Instance.GetProfilePictureFolder() +
                            DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + folderName + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + Code + "." + Extension);
                    }
                    catch (Exception)
                    {
                        // Any failure leaves the cache null. PictureStream then returns null for
                        // image types, and the next read retries.
                        _PictureData = null;
                    }
                }

                return _PictureData;
            }
        }

        /// <summary>
        /// Image stream
        /// </summary>
        public object PictureStream
        {
            get
            {
                // TypeFichier is recomputed from Extension on each read, so the branch follows the
                // current extension.
                switch(TypeFichier)
                {
                    case 1:
                        // A missing or unreadable image file yields null rather than an empty
                        // source.
                        if (PictureData == null)
                            return null;

                        // Test for is svg
                        if (Extension.ToLower().Equals("svg"))
                        {
                            // SVG bytes go to SvgImageSource from FFImageLoading, and every other
                            // image extension goes through Xamarin.Forms ImageSource. Both
                            // factories open a new MemoryStream over PictureData on each call, and
                            // a new source is built on every read of PictureStream.
                            _PictureStream = SvgImageSource.FromStream(() => { return new MemoryStream(PictureData); });
                        }
                        else
                        {
                            _PictureStream = ImageSource.FromStream(() => { return new MemoryStream(PictureData); });
                        }     
                        return _PictureStream;
                    case 2:
                        // Document extensions get the embedded PDF icon without reading
                        // PictureData.
                        return SvgImageSource.FromResource("CocktailApp.Resources.pdf.svg");
                    default:
                        // Unknown extensions give null.
                        return null;
                }     
            }
        }

        /// <summary>
        /// Type of file (0 = unknown ; 1 = image ; 2 = document)
        /// </summary>
        public int TypeFichier
        {
            // Extension must be non-null here: there is no null check, so ToLower on a null
            // Extension throws NullReferenceException, and reading PictureStream throws with it.
            get
            {
                int result = 0;

                // The lookup uses the lower-cased extension and checks the image table first, so
                // an extension listed in both tables classifies as 1.
                if (AppConstants.ImageMimeTypes.ContainsKey(Extension.ToLower()))
                {
                    result = 1;
                }
                else if(AppConstants.DocumentMimeTypes.ContainsKey(Extension.ToLower()))
                {
                    result = 2;
                }
                return result;
            }
        }

        #endregion
    }
}
