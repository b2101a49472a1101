/*
 * Wraps an IMiseEnAvant record as a bindable view model. Each setter stores its value and raises a
 * change notification carrying its own property name, so bound views refresh. The copying
 * constructor fills every property but PictureStream from the source, raising one notification per
 * assignment. PictureStream is looked up in the profile database on every read, keyed on Code, so
 * Code must be set before the picture is read.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using System;

namespace CocktailApp.ViewModelWrappers
{
    public class AnnonceViewModelWrapper : BaseViewModel, IMiseEnAvant
    {
        int _Code;
        int _CodeEntrepot;
        int _CodeCategorieProfessionnelle;
        int _CodeTarif;
        int _CodeClient;
        string _TypeFichier;
        int _CodeFichier;
        /// <summary>
        /// Start and end dates are kept as the strings received; nothing here parses or compares
        /// them.
        /// </summary>
        string _DateDebut;
        string _DateFin;
        int _Priorite;
        string _Libelle;
        string _Url;
        /// <summary>
        /// Written only by the PictureStream getter when a stream is found; a later read still runs
        /// the lookup again.
        /// </summary>
        object _PictureStream;

        /// <summary>
        /// Leaves every int at 0 and every string null, so a picture read before Code is set looks
        /// up code 0.
        /// </summary>
        public AnnonceViewModelWrapper() { }

        /// <summary>
        /// The source is dereferenced without a check, so passing null throws a
        /// NullReferenceException before any property is set.
        /// </summary>
        public AnnonceViewModelWrapper(IMiseEnAvant miseEnAvant)
        {
            Code = miseEnAvant.Code;
            CodeEntrepot = miseEnAvant.CodeEntrepot;
            CodeCategorieProfessionnelle = miseEnAvant.CodeCategorieProfessionnelle;
            CodeTarif = miseEnAvant.CodeTarif;
            CodeClient = miseEnAvant.CodeClient;
            TypeFichier = miseEnAvant.TypeFichier;
            CodeFichier = miseEnAvant.CodeFichier;
            DateDebut = miseEnAvant.DateDebut;
            DateFin = miseEnAvant.DateFin;
            Priorite = miseEnAvant.Priorite;
            Libelle = miseEnAvant.Libelle;
            Url = miseEnAvant.Url;
        }

        public int Code
        {
            get
            {
                return _Code;
            }

            set
            {
                _Code = value;
                // The literal must match the property name exactly, or bound views miss the
                // change; every setter follows this pattern, so renaming a property means updating
                // its string too.
                RaisePropertyChanged("Code");
            }
        }

        public int CodeEntrepot
        {
            get
            {
                return _CodeEntrepot;
            }

            set
            {
                _CodeEntrepot = value;
                RaisePropertyChanged("CodeEntrepot");
            }
        }

        public int CodeCategorieProfessionnelle
        {
            get
            {
                return _CodeCategorieProfessionnelle;
            }

            set
            {
                _CodeCategorieProfessionnelle = value;
                RaisePropertyChanged("CodeCategorieProfessionnelle");
            }
        }

        public int CodeTarif
        {
            get
            {
                return _CodeTarif;
            }

            set
            {
                _CodeTarif = value;
                RaisePropertyChanged("CodeTarif");
            }
        }

        public int CodeClient
        {
            get
            {
                return _CodeClient;
            }

            set
            {
                _CodeClient = value;
                RaisePropertyChanged("CodeClient");
            }
        }

        public string TypeFichier
        {
            get
            {
                return _TypeFichier;
            }

            set
            {
                _TypeFichier = value;
                RaisePropertyChanged("TypeFichier");
            }
        }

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

        public string DateDebut
        {
            get
            {
                return _DateDebut;
            }

            set
            {
                _DateDebut = value;
                RaisePropertyChanged("DateDebut");
            }
        }

        public string DateFin
        {
            get
            {
                return _DateFin;
            }

            set
            {
                _DateFin = value;
                RaisePropertyChanged("DateFin");
            }
        }

        public int Priorite
        {
            get
            {
                return _Priorite;
            }

            set
            {
                _Priorite = value;
                RaisePropertyChanged("Priorite");
            }
        }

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
            }
        }

        public string Url
        {
            get
            {
                return _Url;
            }

            set
            {
                _Url = value;
                RaisePropertyChanged("Url");
            }
        }

        /// <summary>
        /// Read-only with no change notification, so a bound view is not told when the stored image
        /// changes; it sees new data only when it reads the property again.
        /// </summary>
        public Object PictureStream
        {
            get
            {
                // Asks for the image with type "WEBMEA", this announcement's Code as the file
                // code, and order 1; for example, Code 42 fetches image 42 at order 1 from the
                // current profile's database file.
                ImageEntity image = ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(AppEnvironment.Instance.GetProfileDatabaseFile(), "WEBMEA", Code, 1);
                if (image != null)
                {
                    ImageViewModelWrapper imageVMW = new ImageViewModelWrapper(image);
                    // An image record can exist yet yield no stream through its wrapper; that
                    // case, like a missing image, returns null rather than throwing, so callers
                    // must handle null.
                    if (imageVMW.PictureStream != null)
                    {
                        _PictureStream = imageVMW.PictureStream;
                        return _PictureStream;
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
        }
    }
}
