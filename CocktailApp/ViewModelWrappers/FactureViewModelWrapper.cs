/*
 * Wraps an IFacture record in a bindable view-model object. The copy constructor pushes every
 * interface value through the matching property setter, and each setter stores the value and calls
 * RaisePropertyChanged with the property's name. On top of the copied values, read-only members
 * are computed on demand. FileData lazily reads the invoice file from the profile's invoice
 * folder. TypeFichier classifies ExtensionFichier against the image and document MIME tables, and
 * FileStream combines the two into something an image control can show. The two DateTime
 * properties parse the date strings, and the date setters also announce those derived properties
 * so bindings on them refresh.
 */
using CocktailApp.Commons;
using CocktailApp.ViewModels;
using System;
using CocktailApp.Model.Interfaces;
using System.Text.RegularExpressions;
using CocktailApp.Services;
using Xamarin.Forms;
using System.IO;
using FFImageLoading.Svg.Forms;

namespace CocktailApp.ViewModelWrappers
{
    /// <summary>
    /// Implements IFacture itself, so a wrapper can be passed wherever an IFacture is expected,
    /// including into another wrapper's copy constructor.
    /// </summary>
    public class FactureViewModelWrapper : BaseViewModel, IFacture
    {
        #region Attributes
        /// <summary>
        /// Backing fields for the IFacture values. Writing a field directly skips the
        /// RaisePropertyChanged call its setter makes, so anything bound to that property would not
        /// be told about the change.
        /// </summary>
        private int _Code;
        private int _NumeroCommande;
        private int _NumeroFacture;
        private int _NumeroBL;
        private int _CodeEntrepot;
        private int _CodeClient;
        private string _RaisonSocialeLivraison;
        private string _NomLivraison;
        private string _EnseigneLivraison;
        private string _Adresse1Livraison;
        private string _Adresse2Livraison;
        private string _CodePostalLivraison;
        private string _VilleLivraison;
        private string _RaisonSocialeFacturation;
        private string _NomFacturation;
        private string _EnseigneFacturation;
        private string _Adresse1Facturation;
        private string _Adresse2Facturation;
        private string _CodePostalFacturation;
        private string _VilleFacturation;
        /// <summary>
        /// TypeFacture and StatutVenteFacture are plain integers copied as they come; nothing in
        /// this class maps them to labels or checks their range.
        /// </summary>
        private int _TypeFacture;
        private int _StatutVenteFacture;
        private string _ModeReglementTheorique;
        private string _ModeReglementEffectif;
        /// <summary>
        /// Order, delivery and invoice dates arrive split into separate year, month and day
        /// integers. Nothing here combines them, checks their range or links them to the
        /// DateFacturation string, so a month of 0 simply stays 0.
        /// </summary>
        private int _AnneeCommande;
        private int _MoisCommande;
        private int _JourCommande;
        private int _AnneeLivraison;
        private int _MoisLivraison;
        private int _JourLivraison;
        private int _AnneeFacture;
        private int _MoisFacture;
        private int _JourFacture;
        /// <summary>
        /// Every amount is a decimal, matching the decimal members of IFacture, so the copy keeps
        /// exact base-10 values with no float rounding.
        /// </summary>
        private decimal _MontantMarchandiseBrut;
        private decimal _MontantRemise;
        private decimal _MontantVignetteSS;
        private decimal _MontantFraisFacturation;
        private decimal _MontantFraisPort;
        private decimal _MontantEscompte;
        private decimal _MontantAccises1;
        private decimal _MontantAccises2;
        private decimal _MontantAccises3;
        private decimal _MontantAccises4;
        private decimal _MontantAccises5;
        /// <summary>
        /// Five parallel VAT slots: slot n is TauxTva n, MontantHT n and MontantTva n, each stored
        /// independently. MontantTva and MontantTTC are copied values, not totals computed from
        /// these slots, so changing one slot does not update them.
        /// </summary>
        private decimal _TauxTva1;
        private decimal _MontantHT1;
        private decimal _MontantTva1;
        private decimal _TauxTva2;
        private decimal _MontantHT2;
        private decimal _MontantTva2;
        private decimal _TauxTva3;
        private decimal _MontantHT3;
        private decimal _MontantTva3;
        private decimal _TauxTva4;
        private decimal _MontantHT4;
        private decimal _MontantTva4;
        private decimal _TauxTva5;
        private decimal _MontantHT5;
        private decimal _MontantTva5;
        private decimal _MontantTva;
        private decimal _MontantTTC;
        private decimal _MontantConsigne;
        private decimal _MontantDeconsigne;
        private decimal _MontantActualise;
        /// <summary>
        /// Dates are kept as strings. The DateTime view of each is parsed again on every read of
        /// DateFacturationDateTime or DateActualisationDateTime and is never cached.
        /// </summary>
        private string _DateFacturation;
        private string _DateActualisation;
        /// <summary>
        /// NomFichier is copied and exposed but plays no part in the path FileData builds, which
        /// uses Code and ExtensionFichier instead.
        /// </summary>
        private string _NomFichier;
        private string _ExtensionFichier;

        /// <summary>
        /// Cache for the invoice file bytes. Null means either not loaded yet or the last load
        /// failed; in both cases the next FileData read tries the disk again.
        /// </summary>
        private byte[] _FileData;
        private object _FileStream;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves every number at 0 and every string and the file cache at null. With
        /// ExtensionFichier null, TypeFichier reports 0 and FileStream returns null until an
        /// extension is set.
        /// </summary>
        public FactureViewModelWrapper()
        {

        }

        /// <summary>
        /// Copies each IFacture value through its setter, so one RaisePropertyChanged call is made
        /// per copied property, plus the extra DateTime notification from each of the two date
        /// setters. A null facture throws NullReferenceException on the first member read. The file
        /// bytes are not copied; they are read from disk the first time FileData is used.
        /// </summary>
        public FactureViewModelWrapper(IFacture facture)
        {
            Code = facture.Code;
            NumeroCommande = facture.NumeroCommande;
            NumeroFacture = facture.NumeroFacture;
            NumeroBL = facture.NumeroBL;
            CodeEntrepot = facture.CodeEntrepot;
            CodeClient = facture.CodeClient;
            RaisonSocialeLivraison = facture.RaisonSocialeLivraison;
            NomLivraison = facture.NomLivraison;
            EnseigneLivraison = facture.EnseigneLivraison;
            Adresse1Livraison = facture.Adresse1Livraison;
            Adresse2Livraison = facture.Adresse2Livraison;
            CodePostalLivraison = facture.CodePostalLivraison;
            VilleLivraison = facture.VilleLivraison;
            RaisonSocialeFacturation = facture.RaisonSocialeFacturation;
            NomFacturation = facture.NomFacturation;
            EnseigneFacturation = facture.EnseigneFacturation;
            Adresse1Facturation = facture.Adresse1Facturation;
            Adresse2Facturation = facture.Adresse2Facturation;
            CodePostalFacturation = facture.CodePostalFacturation;
            VilleFacturation = facture.VilleFacturation;
            TypeFacture = facture.TypeFacture;
            StatutVenteFacture = facture.StatutVenteFacture;
            ModeReglementTheorique = facture.ModeReglementTheorique;
            ModeReglementEffectif = facture.ModeReglementEffectif;
            AnneeCommande = facture.AnneeCommande;
            MoisCommande = facture.MoisCommande;
            JourCommande = facture.JourCommande;
            AnneeLivraison = facture.AnneeLivraison;
            MoisLivraison = facture.MoisLivraison;
            JourLivraison = facture.JourLivraison;
            AnneeFacture = facture.AnneeFacture;
            MoisFacture = facture.MoisFacture;
            JourFacture = facture.JourFacture;
            // Amounts are copied one by one in the same order as their backing fields; an IFacture
            // member added later needs its own line here, or the wrapper silently keeps the
            // default 0.
            MontantMarchandiseBrut = facture.MontantMarchandiseBrut;
            MontantRemise = facture.MontantRemise;
            MontantVignetteSS = facture.MontantVignetteSS;
            MontantFraisFacturation = facture.MontantFraisFacturation;
            MontantFraisPort = facture.MontantFraisPort;
            MontantEscompte = facture.MontantEscompte;
            MontantAccises1 = facture.MontantAccises1;
            MontantAccises2 = facture.MontantAccises2;
            MontantAccises3 = facture.MontantAccises3;
            MontantAccises4 = facture.MontantAccises4;
            MontantAccises5 = facture.MontantAccises5;
            TauxTva1 = facture.TauxTva1;
            MontantHT1 = facture.MontantHT1;
            MontantTva1 = facture.MontantTva1;
            TauxTva2 = facture.TauxTva2;
            MontantHT2 = facture.MontantHT2;
            MontantTva2 = facture.MontantTva2;
            TauxTva3 = facture.TauxTva3;
            MontantHT3 = facture.MontantHT3;
            MontantTva3 = facture.MontantTva3;
            TauxTva4 = facture.TauxTva4;
            MontantHT4 = facture.MontantHT4;
            MontantTva4 = facture.MontantTva4;
            TauxTva5 = facture.TauxTva5;
            MontantHT5 = facture.MontantHT5;
            MontantTva5 = facture.MontantTva5;
            MontantTva = facture.MontantTva;
            MontantTTC = facture.MontantTTC;
            MontantConsigne = facture.MontantConsigne;
            MontantDeconsigne = facture.MontantDeconsigne;
            MontantActualise = facture.MontantActualise;
            // Going through the setters here also raises DateFacturationDateTime and
            // DateActualisationDateTime, so the parsed dates are announced as soon as the strings
            // are copied.
            DateFacturation = facture.DateFacturation;
            DateActualisation = facture.DateActualisation;
            // ExtensionFichier drives both TypeFichier and the path in FileData. With a null
            // extension, TypeFichier is 0 and FileStream returns null without touching FileData.
            NomFichier = facture.NomFichier;
            ExtensionFichier = facture.ExtensionFichier;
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

            // Stores the value without comparing it to the old one and notifies even when it is
            // unchanged. Every setter in this class follows this pattern.
            set
            {
                _Code = value;
                // The name is a plain string literal and must match the property name exactly; a
                // misspelt name would notify a property that does not exist and bound views would
                // not refresh.
                RaisePropertyChanged("Code");
            }
        }


        /// <summary>
        /// NumeroCommande
        /// </summary>
        public int NumeroCommande
        {
            get
            {
                return _NumeroCommande;
            }

            set
            {
                _NumeroCommande = value;
                RaisePropertyChanged("NumeroCommande");
            }
        }


        /// <summary>
        /// NumeroFacture
        /// </summary>
        public int NumeroFacture
        {
            get
            {
                return _NumeroFacture;
            }

            set
            {
                _NumeroFacture = value;
                RaisePropertyChanged("NumeroFacture");
            }
        }


        /// <summary>
        /// NumeroBL
        /// </summary>
        public int NumeroBL
        {
            get
            {
                return _NumeroBL;
            }

            set
            {
                _NumeroBL = value;
                RaisePropertyChanged("NumeroBL");
            }
        }


        /// <summary>
        /// CodeEntrepot
        /// </summary>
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


        /// <summary>
        /// CodeClient
        /// </summary>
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


        /// <summary>
        /// RaisonSocialeLivraison
        /// </summary>
        public string RaisonSocialeLivraison
        {
            get
            {
                return _RaisonSocialeLivraison;
            }

            set
            {
                _RaisonSocialeLivraison = value;
                RaisePropertyChanged("RaisonSocialeLivraison");
            }
        }


        /// <summary>
        /// NomLivraison
        /// </summary>
        public string NomLivraison
        {
            get
            {
                return _NomLivraison;
            }

            set
            {
                _NomLivraison = value;
                RaisePropertyChanged("NomLivraison");
            }
        }


        /// <summary>
        /// EnseigneLivraison
        /// </summary>
        public string EnseigneLivraison
        {
            get
            {
                return _EnseigneLivraison;
            }

            set
            {
                _EnseigneLivraison = value;
                RaisePropertyChanged("EnseigneLivraison");
            }
        }


        /// <summary>
        /// Adresse1Livraison
        /// </summary>
        public string Adresse1Livraison
        {
            get
            {
                return _Adresse1Livraison;
            }

            set
            {
                _Adresse1Livraison = value;
                RaisePropertyChanged("Adresse1Livraison");
            }
        }


        /// <summary>
        /// Adresse2Livraison
        /// </summary>
        public string Adresse2Livraison
        {
            get
            {
                return _Adresse2Livraison;
            }

            set
            {
                _Adresse2Livraison = value;
                RaisePropertyChanged("Adresse2Livraison");
            }
        }


        /// <summary>
        /// CodePostalLivraison
        /// </summary>
        public string CodePostalLivraison
        {
            get
            {
                return _CodePostalLivraison;
            }

            set
            {
                _CodePostalLivraison = value;
                RaisePropertyChanged("CodePostalLivraison");
            }
        }


        /// <summary>
        /// VilleLivraison
        /// </summary>
        public string VilleLivraison
        {
            get
            {
                return _VilleLivraison;
            }

            set
            {
                _VilleLivraison = value;
                RaisePropertyChanged("VilleLivraison");
            }
        }


        /// <summary>
        /// RaisonSocialeFacturation
        /// </summary>
        public string RaisonSocialeFacturation
        {
            get
            {
                return _RaisonSocialeFacturation;
            }

            set
            {
                _RaisonSocialeFacturation = value;
                RaisePropertyChanged("RaisonSocialeFacturation");
            }
        }


        /// <summary>
        /// NomFacturation
        /// </summary>
        public string NomFacturation
        {
            get
            {
                return _NomFacturation;
            }

            set
            {
                _NomFacturation = value;
                RaisePropertyChanged("NomFacturation");
            }
        }


        /// <summary>
        /// EnseigneFacturation
        /// </summary>
        public string EnseigneFacturation
        {
            get
            {
                return _EnseigneFacturation;
            }

            set
            {
                _EnseigneFacturation = value;
                RaisePropertyChanged("EnseigneFacturation");
            }
        }


        /// <summary>
        /// Adresse1Facturation
        /// </summary>
        public string Adresse1Facturation
        {
            get
            {
                return _Adresse1Facturation;
            }

            set
            {
                _Adresse1Facturation = value;
                RaisePropertyChanged("Adresse1Facturation");
            }
        }


        /// <summary>
        /// Adresse2Facturation
        /// </summary>
        public string Adresse2Facturation
        {
            get
            {
                return _Adresse2Facturation;
            }

            set
            {
                _Adresse2Facturation = value;
                RaisePropertyChanged("Adresse2Facturation");
            }
        }


        /// <summary>
        /// CodePostalFacturation
        /// </summary>
        public string CodePostalFacturation
        {
            get
            {
                return _CodePostalFacturation;
            }

            set
            {
                _CodePostalFacturation = value;
                RaisePropertyChanged("CodePostalFacturation");
            }
        }


        /// <summary>
        /// VilleFacturation
        /// </summary>
        public string VilleFacturation
        {
            get
            {
                return _VilleFacturation;
            }

            set
            {
                _VilleFacturation = value;
                RaisePropertyChanged("VilleFacturation");
            }
        }


        /// <summary>
        /// TypeFacture
        /// </summary>
        public int TypeFacture
        {
            get
            {
                return _TypeFacture;
            }

            set
            {
                _TypeFacture = value;
                RaisePropertyChanged("TypeFacture");
            }
        }


        /// <summary>
        /// StatutVenteFacture
        /// </summary>
        public int StatutVenteFacture
        {
            get
            {
                return _StatutVenteFacture;
            }

            set
            {
                _StatutVenteFacture = value;
                RaisePropertyChanged("StatutVenteFacture");
            }
        }


        /// <summary>
        /// ModeReglementTheorique
        /// </summary>
        public string ModeReglementTheorique
        {
            get
            {
                return _ModeReglementTheorique;
            }

            set
            {
                _ModeReglementTheorique = value;
                RaisePropertyChanged("ModeReglementTheorique");
            }
        }


        /// <summary>
        /// ModeReglementEffectif
        /// </summary>
        public string ModeReglementEffectif
        {
            get
            {
                return _ModeReglementEffectif;
            }

            set
            {
                _ModeReglementEffectif = value;
                RaisePropertyChanged("ModeReglementEffectif");
            }
        }


        /// <summary>
        /// AnneeCommande
        /// </summary>
        public int AnneeCommande
        {
            get
            {
                return _AnneeCommande;
            }

            set
            {
                _AnneeCommande = value;
                RaisePropertyChanged("AnneeCommande");
            }
        }


        /// <summary>
        /// MoisCommande
        /// </summary>
        public int MoisCommande
        {
            get
            {
                return _MoisCommande;
            }

            set
            {
                _MoisCommande = value;
                RaisePropertyChanged("MoisCommande");
            }
        }


        /// <summary>
        /// JourCommande
        /// </summary>
        public int JourCommande
        {
            get
            {
                return _JourCommande;
            }

            set
            {
                _JourCommande = value;
                RaisePropertyChanged("JourCommande");
            }
        }


        /// <summary>
        /// AnneeLivraison
        /// </summary>
        public int AnneeLivraison
        {
            get
            {
                return _AnneeLivraison;
            }

            set
            {
                _AnneeLivraison = value;
                RaisePropertyChanged("AnneeLivraison");
            }
        }


        /// <summary>
        /// MoisLivraison
        /// </summary>
        public int MoisLivraison
        {
            get
            {
                return _MoisLivraison;
            }

            set
            {
                _MoisLivraison = value;
                RaisePropertyChanged("MoisLivraison");
            }
        }


        /// <summary>
        /// JourLivraison
        /// </summary>
        public int JourLivraison
        {
            get
            {
                return _JourLivraison;
            }

            set
            {
                _JourLivraison = value;
                RaisePropertyChanged("JourLivraison");
            }
        }


        /// <summary>
        /// AnneeFacture
        /// </summary>
        public int AnneeFacture
        {
            get
            {
                return _AnneeFacture;
            }

            set
            {
                _AnneeFacture = value;
                RaisePropertyChanged("AnneeFacture");
            }
        }


        /// <summary>
        /// MoisFacture
        /// </summary>
        public int MoisFacture
        {
            get
            {
                return _MoisFacture;
            }

            set
            {
                _MoisFacture = value;
                RaisePropertyChanged("MoisFacture");
            }
        }


        /// <summary>
        /// JourFacture
        /// </summary>
        public int JourFacture
        {
            get
            {
                return _JourFacture;
            }

            set
            {
                _JourFacture = value;
                RaisePropertyChanged("JourFacture");
            }
        }


        /// <summary>
        /// MontantMarchandiseBrut
        /// </summary>
        public decimal MontantMarchandiseBrut
        {
            get
            {
                return _MontantMarchandiseBrut;
            }

            set
            {
                _MontantMarchandiseBrut = value;
                RaisePropertyChanged("MontantMarchandiseBrut");
            }
        }


        /// <summary>
        /// MontantRemise
        /// </summary>
        public decimal MontantRemise
        {
            get
            {
                return _MontantRemise;
            }

            set
            {
                _MontantRemise = value;
                RaisePropertyChanged("MontantRemise");
            }
        }


        /// <summary>
        /// MontantVignetteSS
        /// </summary>
        public decimal MontantVignetteSS
        {
            get
            {
                return _MontantVignetteSS;
            }

            set
            {
                _MontantVignetteSS = value;
                RaisePropertyChanged("MontantVignetteSS");
            }
        }


        /// <summary>
        /// MontantFraisFacturation
        /// </summary>
        public decimal MontantFraisFacturation
        {
            get
            {
                return _MontantFraisFacturation;
            }

            set
            {
                _MontantFraisFacturation = value;
                RaisePropertyChanged("MontantFraisFacturation");
            }
        }


        /// <summary>
        /// MontantFraisPort
        /// </summary>
        public decimal MontantFraisPort
        {
            get
            {
                return _MontantFraisPort;
            }

            set
            {
                _MontantFraisPort = value;
                RaisePropertyChanged("MontantFraisPort");
            }
        }


        /// <summary>
        /// MontantEscompte
        /// </summary>
        public decimal MontantEscompte
        {
            get
            {
                return _MontantEscompte;
            }

            set
            {
                _MontantEscompte = value;
                RaisePropertyChanged("MontantEscompte");
            }
        }


        /// <summary>
        /// MontantAccises1
        /// </summary>
        public decimal MontantAccises1
        {
            get
            {
                return _MontantAccises1;
            }

            set
            {
                _MontantAccises1 = value;
                RaisePropertyChanged("MontantAccises1");
            }
        }


        /// <summary>
        /// MontantAccises2
        /// </summary>
        public decimal MontantAccises2
        {
            get
            {
                return _MontantAccises2;
            }

            set
            {
                _MontantAccises2 = value;
                RaisePropertyChanged("MontantAccises2");
            }
        }


        /// <summary>
        /// MontantAccises3
        /// </summary>
        public decimal MontantAccises3
        {
            get
            {
                return _MontantAccises3;
            }

            set
            {
                _MontantAccises3 = value;
                RaisePropertyChanged("MontantAccises3");
            }
        }


        /// <summary>
        /// MontantAccises4
        /// </summary>
        public decimal MontantAccises4
        {
            get
            {
                return _MontantAccises4;
            }

            set
            {
                _MontantAccises4 = value;
                RaisePropertyChanged("MontantAccises4");
            }
        }


        /// <summary>
        /// MontantAccises5
        /// </summary>
        public decimal MontantAccises5
        {
            get
            {
                return _MontantAccises5;
            }

            set
            {
                _MontantAccises5 = value;
                RaisePropertyChanged("MontantAccises5");
            }
        }


        /// <summary>
        /// TauxTva1
        /// </summary>
        public decimal TauxTva1
        {
            get
            {
                return _TauxTva1;
            }

            set
            {
                _TauxTva1 = value;
                RaisePropertyChanged("TauxTva1");
            }
        }


        /// <summary>
        /// MontantHT1
        /// </summary>
        public decimal MontantHT1
        {
            get
            {
                return _MontantHT1;
            }

            set
            {
                _MontantHT1 = value;
                RaisePropertyChanged("MontantHT1");
            }
        }


        /// <summary>
        /// MontantTva1
        /// </summary>
        public decimal MontantTva1
        {
            get
            {
                return _MontantTva1;
            }

            set
            {
                _MontantTva1 = value;
                RaisePropertyChanged("MontantTva1");
            }
        }


        /// <summary>
        /// TauxTva2
        /// </summary>
        public decimal TauxTva2
        {
            get
            {
                return _TauxTva2;
            }

            set
            {
                _TauxTva2 = value;
                RaisePropertyChanged("TauxTva2");
            }
        }


        /// <summary>
        /// MontantHT2
        /// </summary>
        public decimal MontantHT2
        {
            get
            {
                return _MontantHT2;
            }

            set
            {
                _MontantHT2 = value;
                RaisePropertyChanged("MontantHT2");
            }
        }


        /// <summary>
        /// MontantTva2
        /// </summary>
        public decimal MontantTva2
        {
            get
            {
                return _MontantTva2;
            }

            set
            {
                _MontantTva2 = value;
                RaisePropertyChanged("MontantTva2");
            }
        }


        /// <summary>
        /// TauxTva3
        /// </summary>
        public decimal TauxTva3
        {
            get
            {
                return _TauxTva3;
            }

            set
            {
                _TauxTva3 = value;
                RaisePropertyChanged("TauxTva3");
            }
        }


        /// <summary>
        /// MontantHT3
        /// </summary>
        public decimal MontantHT3
        {
            get
            {
                return _MontantHT3;
            }

            set
            {
                _MontantHT3 = value;
                RaisePropertyChanged("MontantHT3");
            }
        }


        /// <summary>
        /// MontantTva3
        /// </summary>
        public decimal MontantTva3
        {
            get
            {
                return _MontantTva3;
            }

            set
            {
                _MontantTva3 = value;
                RaisePropertyChanged("MontantTva3");
            }
        }


        /// <summary>
        /// TauxTva4
        /// </summary>
        public decimal TauxTva4
        {
            get
            {
                return _TauxTva4;
            }

            set
            {
                _TauxTva4 = value;
                RaisePropertyChanged("TauxTva4");
            }
        }


        /// <summary>
        /// MontantHT4
        /// </summary>
        public decimal MontantHT4
        {
            get
            {
                return _MontantHT4;
            }

            set
            {
                _MontantHT4 = value;
                RaisePropertyChanged("MontantHT4");
            }
        }


        /// <summary>
        /// MontantTva4
        /// </summary>
        public decimal MontantTva4
        {
            get
            {
                return _MontantTva4;
            }

            set
            {
                _MontantTva4 = value;
                RaisePropertyChanged("MontantTva4");
            }
        }


        /// <summary>
        /// TauxTva5
        /// </summary>
        public decimal TauxTva5
        {
            get
            {
                return _TauxTva5;
            }

            set
            {
                _TauxTva5 = value;
                RaisePropertyChanged("TauxTva5");
            }
        }


        /// <summary>
        /// MontantHT5
        /// </summary>
        public decimal MontantHT5
        {
            get
            {
                return _MontantHT5;
            }

            set
            {
                _MontantHT5 = value;
                RaisePropertyChanged("MontantHT5");
            }
        }


        /// <summary>
        /// MontantTva5
        /// </summary>
        public decimal MontantTva5
        {
            get
            {
                return _MontantTva5;
            }

            set
            {
                _MontantTva5 = value;
                RaisePropertyChanged("MontantTva5");
            }
        }


        /// <summary>
        /// MontantTva
        /// </summary>
        public decimal MontantTva
        {
            get
            {
                return _MontantTva;
            }

            set
            {
                _MontantTva = value;
                RaisePropertyChanged("MontantTva");
            }
        }


        /// <summary>
        /// MontantTTC
        /// </summary>
        public decimal MontantTTC
        {
            get
            {
                return _MontantTTC;
            }

            set
            {
                _MontantTTC = value;
                RaisePropertyChanged("MontantTTC");
            }
        }


        /// <summary>
        /// MontantConsigne
        /// </summary>
        public decimal MontantConsigne
        {
            get
            {
                return _MontantConsigne;
            }

            set
            {
                _MontantConsigne = value;
                RaisePropertyChanged("MontantConsigne");
            }
        }


        /// <summary>
        /// MontantDeconsigne
        /// </summary>
        public decimal MontantDeconsigne
        {
            get
            {
                return _MontantDeconsigne;
            }

            set
            {
                _MontantDeconsigne = value;
                RaisePropertyChanged("MontantDeconsigne");
            }
        }


        /// <summary>
        /// MontantActualise
        /// </summary>
        public decimal MontantActualise
        {
            get
            {
                return _MontantActualise;
            }

            set
            {
                _MontantActualise = value;
                RaisePropertyChanged("MontantActualise");
            }
        }


        /// <summary>
        /// DateFacturation
        /// </summary>
        public string DateFacturation
        {
            get
            {
                return _DateFacturation;
            }

            // Besides its own name, this setter announces DateFacturationDateTime. That property
            // is computed from this string and has no setter of its own to raise the change.
            set
            {
                _DateFacturation = value;
                RaisePropertyChanged("DateFacturation");
                // Sent after the string is stored, so a listener that reads
                // DateFacturationDateTime in response already sees the new value.
                RaisePropertyChanged("DateFacturationDateTime");
            }
        }


        /// <summary>
        /// DateActualisation
        /// </summary>
        public string DateActualisation
        {
            get
            {
                return _DateActualisation;
            }

            // Also announces DateActualisationDateTime for the same reason as DateFacturation: the
            // parsed property depends on this string and cannot notify by itself.
            set
            {
                _DateActualisation = value;
                RaisePropertyChanged("DateActualisation");
                RaisePropertyChanged("DateActualisationDateTime");
            }
        }


        /// <summary>
        /// NomFichier
        /// </summary>
        public string NomFichier
        {
            get
            {
                return _NomFichier;
            }

            set
            {
                _NomFichier = value;
                RaisePropertyChanged("NomFichier");
            }
        }


        /// <summary>
        /// ExtensionFichier
        /// </summary>
        public string ExtensionFichier
        {
            get
            {
                return _ExtensionFichier;
            }

            set
            {
                _ExtensionFichier = value;
                RaisePropertyChanged("ExtensionFichier");
            }
        }


        /// <summary>
        /// File data
        /// </summary>
        public byte[] FileData
        {
            // Loads on first read and caches the result. The path is invoice folder + separator +
            // Code + "." + ExtensionFichier; for example, Code 1042 with ExtensionFichier "pdf"
            // reads <invoice folder><separator>1042.pdf through IFileUtility.GetFile.
            get
            {
                // Only a null cache triggers a load. After a successful read, later changes to
                // Code or ExtensionFichier do not reload the file.
                if (_FileData == null)
                {
                    try
                    {
                        // IFileUtility is resolved from the dependency container twice per load,
                        // once to read the file and once to get the separator. The separator comes
                        // from the platform service rather than a fixed character.
                        _FileData = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFile(AppEnvironment.Instance.GetProfileInvoiceFolder() +
                            DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + Code + "." + ExtensionFichier);
                    }
                    catch (Exception)
                    {
                        // Any exception, whether from resolving the service, building the folder
                        // path or reading the file, is swallowed and leaves the cache null.
                        // Callers see null, and the next read tries again.
                        _FileData = null;
                    }
                }

                return _FileData;
            }
        }

        /// <summary>
        /// File stream
        /// </summary>
        public object FileStream
        {
            // Chooses a displayable source by TypeFichier. Images get an ImageSource over the file
            // bytes, documents get a bundled PDF icon, and anything else gets null.
            get
            {
                // TypeFichier is recomputed from ExtensionFichier on every read, so changing the
                // extension changes which branch runs, even though the bytes in FileData stay
                // cached.
                switch(TypeFichier)
                {
                    case 1:
                        // This is where the file is first read from disk if nothing has asked for
                        // FileData yet. A failed load makes the image case return null instead of
                        // an empty source.
                        if (FileData == null)
                            return null;

                        // A new ImageSource is built on every read of FileStream. Its factory
                        // opens a fresh MemoryStream each time it is invoked, reading the FileData
                        // property at that moment rather than a captured array.
                        _FileStream = ImageSource.FromStream(() => { return new MemoryStream(FileData); });
                        return _FileStream;
                    case 2:
                        // Documents are not rendered. Whatever the document extension, the same
                        // embedded SVG resource is returned and FileData is never read.
                        return SvgImageSource.FromResource("CocktailApp.Resources.pdf.svg");
                    default:
                        // Type 0, an unknown or null extension, yields null, so a bound image
                        // control shows nothing.
                        return null;
                }  
            }
        }

        /// <summary>
        /// Type of file (0 = unknown ; 1 = image ; 2 = document)
        /// </summary>
        public int TypeFichier
        {
            // Classifies by extension alone. It lowercases ExtensionFichier and looks it up as a
            // key in AppConstants.ImageMimeTypes, then in DocumentMimeTypes; the file content is
            // never inspected.
            get
            {
                int result = 0;

                // A null extension returns 0 here, before the ToLower calls below could throw.
                if (ExtensionFichier == null)
                {
                    return result;
                }

                // Lowercasing makes the lookup case-insensitive for lower-case keys: "JPG" is
                // looked up as "jpg".
                if (AppConstants.ImageMimeTypes.ContainsKey(ExtensionFichier.ToLower()))
                {
                    result = 1;
                }
                else if (AppConstants.DocumentMimeTypes.ContainsKey(ExtensionFichier.ToLower()))
                {
                    // The image table is checked first, so an extension listed in both tables
                    // counts as an image (1).
                    result = 2;
                }
                return result;
            }
        }

        /// <summary>
        /// Get the DateTime corresponding to the DateFacturation
        /// </summary>
        public DateTime? DateFacturationDateTime
        {
            // Returns null unless DateFacturation is non-blank and matches a fixed shape. The
            // shape is a four-digit year, a dash, a month 01-12, a dash, a day 00-31, one space,
            // an hour 00-23, a colon, minutes 00-59, a colon, seconds 00-59, a dot and exactly
            // three fractional digits. Only then is the string handed to DateTime.Parse.
            get
            {
                try
                {
                    // The ^ and $ anchors reject any extra text, so a "T" separator, a time zone
                    // suffix, surrounding spaces or missing milliseconds all give null. The
                    // pattern bounds each field's digits but does not check the day against the
                    // month, so day 00 or the 31st of a 30-day month still pass this test.
                    if (!string.IsNullOrWhiteSpace(DateFacturation) && Regex.IsMatch(DateFacturation,
                    "^([0-9]{4})[-]([0][1-9]|[1][0-2])[-]([0-2][0-9]|[3][0-1])[ ]([0-1][0-9]|[2][0-3])[:]([0-5][0-9])[:]([0-5][0-9])[.]([0-9]{3})$"))
                    {
                        // Parsing is redone on every read. Strings that passed the pattern but
                        // name an impossible day fail here instead.
                        return DateTime.Parse(DateFacturation);
                    }

                    return null;
                }
                catch (FormatException)
                {
                    // A FormatException from DateTime.Parse maps to null, the same as a pattern
                    // mismatch. Other exception types are not caught here.
                    return null;
                }
            }
        }

        /// <summary>
        /// Get the DateTime corresponding to the DateActualisation
        /// </summary>
        public DateTime? DateActualisationDateTime
        {
            // Applies the same rules as DateFacturationDateTime to DateActualisation. Blank
            // strings, strings off the pattern and impossible calendar days all give null.
            get
            {
                try
                {
                    // Uses the same anchored pattern as DateFacturationDateTime, so both date
                    // strings must use the identical layout, including three fractional-second
                    // digits.
                    if (!string.IsNullOrWhiteSpace(DateActualisation) && Regex.IsMatch(DateActualisation,
                    "^([0-9]{4})[-]([0][1-9]|[1][0-2])[-]([0-2][0-9]|[3][0-1])[ ]([0-1][0-9]|[2][0-3])[:]([0-5][0-9])[:]([0-5][0-9])[.]([0-9]{3})$"))
                    {
                        // Re-parsed on each read and not cached, so a new DateActualisation value
                        // is seen immediately.
                        return DateTime.Parse(DateActualisation);
                    }

                    return null;
                }
                catch (FormatException)
                {
                    // Impossible days that pass the pattern, such as day 00, end up here as null
                    // rather than propagating the exception.
                    return null;
                }
            }
        }

        #endregion
    }
}
