/*
 * Edits a product filter on its own screen, starting from a FiltreArticle built from the one
 * passed in. The constructor makes that working filter, and Load fills sorted observable option
 * lists from it and restores the saved selections, ranges and promotions flag. While the user
 * edits the bound properties, each selection setter can turn on its clear button, and the clear
 * commands turn it back off. Valider writes every edited value back into the working filter,
 * passes it to OnSelected and navigates back. Effacer sends null to OnSelected instead, and Croix
 * only navigates back.
 */
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.Models;
using CocktailApp.ViewModelWrappers;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class FiltrerViewModel : StackViewModel
    {
        /// <summary>
        /// Signature of the callback that receives the result of this screen: the filled filter on
        /// Valider, or null on Effacer.
        /// </summary>
        public delegate void SelectedEvent(object sender, FiltreArticle filtreArticle);
        /// <summary>
        /// A public delegate field, not an event, so any holder can invoke it or replace every
        /// subscriber with a plain assignment; Croix never calls it.
        /// </summary>
        public SelectedEvent OnSelected;

        #region Variables membres privées

        /// <summary>
        /// Working filter from the constructor: Load reads its option lists and saved choices, and
        /// DoValiderCommand overwrites its choices and hands it to OnSelected.
        /// </summary>
        private FiltreArticle FiltreSelected;

        /// <summary>
        /// Title of the view below this one on the stack, read once in the constructor.
        /// </summary>
        private string _BackViewTitle;
        private ObservableCollection<RegroupementFamilleViewModelWrapper> _rgptFamilles;
        private RegroupementFamilleViewModelWrapper _rgptFamilleSelected;
        private ObservableCollection<FamilleViewModelWrapper> _familles;
        private FamilleViewModelWrapper _familleSelected;
        /// <summary>
        /// Hides the alcohol range control when its bounds are equal, as set in Load.
        /// </summary>
        private bool _VolumeAlcoolIsVisible;
        /// <summary>
        /// Lower and Upper are the chosen sub-range and are written back on Valider; Min and Max
        /// are only the limits shown, taken from the filter.
        /// </summary>
        private decimal _lowerVolumeAlcool;
        private decimal _upperVolumeAlcool;
        private decimal _minVolumeAlcool;
        private decimal _maxVolumeAlcool;
        private bool _ContenanceIsVisible;
        /// <summary>
        /// Same split as the alcohol fields: Lower/Upper are the user's choice, Min/Max the
        /// available limits.
        /// </summary>
        private decimal _lowerContenance;
        private decimal _upperContenance;
        private decimal _minContenance;
        private decimal _maxContenance;

        private ObservableCollection<Couleur> _couleurs;
        private Couleur _couleurSelected;

        private ObservableCollection<Millesime> _millesimes;
        private Millesime _millesimeSelected;

        private bool _PromotionsUniquementSelected;

        /// <summary>
        /// Whether each clear button applies; the flags are raised by the selection setters and
        /// lowered by Load and the clear commands.
        /// </summary>
        private bool _ClearRgptFamilleEnabled;
        private bool _ClearFamilleEnabled;
        private bool _ClearCouleurEnabled;
        private bool _ClearMillesimeEnabled;

        private ICommand _validerCommand;
        private ICommand _effacerCommand;
        private ICommand _CroixCommand;
        private ICommand _ClearRegroupementFamilleCommand;
        private ICommand _ClearFamilleCommand;
        private ICommand _ClearCouleurCommand;
        private ICommand _ClearMillesimeCommand;
        #endregion

        #region Propriétés publiques

        #endregion
        public string BackViewTitle
        {
            get { return _BackViewTitle; }
            set
            {
                _BackViewTitle = value;
                RaisePropertyChanged("BackViewTitle");
            }
        }
        public ObservableCollection<RegroupementFamilleViewModelWrapper> RgptFamilles
        {
            get { return _rgptFamilles; }
            set
            {
                _rgptFamilles = value;
                RaisePropertyChanged("RgptFamilles");
            }
        }
        public RegroupementFamilleViewModelWrapper RgptFamilleSelected
        {
            get { return _rgptFamilleSelected; }
            set
            {
                _rgptFamilleSelected = value;
                // The flag is only ever raised here, never lowered, so assigning null leaves it as
                // it was, which is why the clear command resets it itself. Short-circuiting skips
                // RgptFamilles when the value is null; a non-null value needs the collection to be
                // set already, as Load does.
                if ((_rgptFamilleSelected != null)
                    && (RgptFamilles.Count > 1))
                {
                    ClearRgptFamilleEnabled = true;
                }
                RaisePropertyChanged("RgptFamilleSelected");
            }
        }

        public ObservableCollection<FamilleViewModelWrapper> Familles
        {
            get { return _familles; }
            set
            {
                _familles = value;
                RaisePropertyChanged("Familles");
            }
        }
        public FamilleViewModelWrapper FamilleSelected
        {
            get { return _familleSelected; }
            set
            {
                _familleSelected = value;
                // Same rule as for the grouping: a non-null choice among two or more families
                // enables clearing, and null leaves the flag alone.
                if ((_familleSelected != null)
                    && (Familles.Count > 1))
                {
                    ClearFamilleEnabled = true;
                }
                RaisePropertyChanged("FamilleSelected");
            }
        }
        public bool VolumeAlcoolIsVisible
        {
            get { return _VolumeAlcoolIsVisible; }
            set
            {
                _VolumeAlcoolIsVisible = value;
                RaisePropertyChanged("VolumeAlcoolIsVisible");
            }
        }
        public decimal LowerVolumeAlcool
        {
            get { return _lowerVolumeAlcool; }
            set
            {
                _lowerVolumeAlcool = value;
                RaisePropertyChanged("LowerVolumeAlcool");
            }
        }
        public decimal UpperVolumeAlcool
        {
            get { return _upperVolumeAlcool; }
            set
            {
                _upperVolumeAlcool = value;
                RaisePropertyChanged("UpperVolumeAlcool");
            }
        }
        public decimal MinVolumeAlcool
        {
            get { return _minVolumeAlcool; }
            set
            {
                _minVolumeAlcool = value;
                RaisePropertyChanged("MinVolumeAlcool");
            }
        }
        public decimal MaxVolumeAlcool
        {
            get { return _maxVolumeAlcool; }
            set
            {
                _maxVolumeAlcool = value;
                RaisePropertyChanged("MaxVolumeAlcool");
            }
        }
        public bool ContenanceIsVisible
        {
            get { return _ContenanceIsVisible; }
            set
            {
                _ContenanceIsVisible = value;
                RaisePropertyChanged("ContenanceIsVisible");
            }
        }
        public decimal LowerContenance
        {
            get { return _lowerContenance; }
            set
            {
                _lowerContenance = value;
                RaisePropertyChanged("LowerContenance");
            }
        }
        public decimal UpperContenance
        {
            get { return _upperContenance; }
            set
            {
                _upperContenance = value;
                RaisePropertyChanged("UpperContenance");
            }
        }
        public decimal MinContenance
        {
            get { return _minContenance; }
            set
            {
                _minContenance = value;
                RaisePropertyChanged("MinContenance");
            }
        }
        public decimal MaxContenance
        {
            get { return _maxContenance; }
            set
            {
                _maxContenance = value;
                RaisePropertyChanged("MaxContenance");
            }
        }

        public ObservableCollection<Couleur> Couleurs
        {
            get { return _couleurs; }
            set
            {
                _couleurs = value;
                RaisePropertyChanged("Couleurs");
            }
        }
        public Couleur CouleurSelected
        {
            get { return _couleurSelected; }
            set
            {
                _couleurSelected = value;
                // A single colour cannot be cleared, so with one entry the flag stays as it was.
                if ((_couleurSelected != null)
                    && (Couleurs.Count > 1))
                {
                    ClearCouleurEnabled = true;
                }
                RaisePropertyChanged("CouleurSelected");
            }
        }

        public ObservableCollection<Millesime> Millesimes
        {
            get { return _millesimes; }
            set
            {
                _millesimes = value;
                RaisePropertyChanged("Millesimes");
            }
        }
        public Millesime MillesimeSelected
        {
            get { return _millesimeSelected; }
            set
            {
                _millesimeSelected = value;
                // Vintages follow the same rule; Millesimes must be assigned before a non-null
                // selection.
                if ((_millesimeSelected != null)
                    && (Millesimes.Count > 1))
                {
                    ClearMillesimeEnabled = true;
                }
                RaisePropertyChanged("MillesimeSelected");
            }
        }

        public bool PromotionsUniquementSelected
        {
            get { return _PromotionsUniquementSelected; }
            set
            {
                _PromotionsUniquementSelected = value;
                RaisePropertyChanged("PromotionsUniquementSelected");
            }
        }

        public bool ClearRgptFamilleEnabled
        {
            get { return _ClearRgptFamilleEnabled; }
            set
            {
                _ClearRgptFamilleEnabled = value;
                RaisePropertyChanged("ClearRgptFamilleEnabled");
            }
        }
        public bool ClearFamilleEnabled
        {
            get { return _ClearFamilleEnabled; }
            set
            {
                _ClearFamilleEnabled = value;
                RaisePropertyChanged("ClearFamilleEnabled");
            }
        }
        public bool ClearCouleurEnabled
        {
            get { return _ClearCouleurEnabled; }
            set
            {
                _ClearCouleurEnabled = value;
                RaisePropertyChanged("ClearCouleurEnabled");
            }
        }
        public bool ClearMillesimeEnabled
        {
            get { return _ClearMillesimeEnabled; }
            set
            {
                _ClearMillesimeEnabled = value;
                RaisePropertyChanged("ClearMillesimeEnabled");
            }
        }

        public ICommand ValiderCommand
        {
            get
            {
                // Created on the first read and reused afterwards, so every binding gets the same
                // command instance.
                _validerCommand = _validerCommand ?? new RelayCommand(DoValiderCommand);
                return _validerCommand;
            }
        }

        public ICommand EffacerCommand
        {
            get
            {
                _effacerCommand = _effacerCommand ?? new RelayCommand(DoEffacerCommand);
                return _effacerCommand;
            }
        }
        public ICommand CroixCommand
        {
            get
            {
                _CroixCommand = _CroixCommand ?? new RelayCommand(DoCroixCommand);
                return _CroixCommand;
            }
        }
        public ICommand ClearRegroupementFamilleCommand
        {
            get
            {
                _ClearRegroupementFamilleCommand = _ClearRegroupementFamilleCommand ?? new RelayCommand(DoClearRegroupementFamilleCommand);
                return _ClearRegroupementFamilleCommand;
            }
        }
        public ICommand ClearFamilleCommand
        {
            get
            {
                _ClearFamilleCommand = _ClearFamilleCommand ?? new RelayCommand(DoClearFamilleCommand);
                return _ClearFamilleCommand;
            }
        }
        public ICommand ClearCouleurCommand
        {
            get
            {
                _ClearCouleurCommand = _ClearCouleurCommand ?? new RelayCommand(DoClearCouleurCommand);
                return _ClearCouleurCommand;
            }
        }
        public ICommand ClearMillesimeCommand
        {
            get
            {
                _ClearMillesimeCommand = _ClearMillesimeCommand ?? new RelayCommand(DoClearMillesimeCommand);
                return _ClearMillesimeCommand;
            }
        }

        /// <summary>
        /// GetLast is read before ViewTitle is changed, and the null-conditional leaves
        /// BackViewTitle null when GetLast returns null. Load comes last because it reads
        /// FiltreSelected.
        /// </summary>
        public FiltrerViewModel(FiltreArticle filtreSelected)
        {
            BackViewTitle = GetLast()?.ViewTitle;
            ViewTitle = "FILTRES";
            FiltreSelected = new FiltreArticle(filtreSelected);

            Load();
        }

        private void Load()
        {

            // Each item is wrapped and sorted by NormalizedLibelle. Because the wrappers are new
            // objects, the saved choice below is found by Code and not by reference.
            RgptFamilles = new ObservableCollection<RegroupementFamilleViewModelWrapper>(
                FiltreSelected.RgptFamilles.Select(item => { return new RegroupementFamilleViewModelWrapper(item); })
                                             .OrderBy(item => item.NormalizedLibelle));
            if (FiltreSelected.RgptFamilleSelected != null)
            {
                // SingleOrDefault gives null when no wrapper has the saved Code and throws if two
                // share it.
                RgptFamilleSelected = RgptFamilles.SingleOrDefault(item=>item.Code == FiltreSelected.RgptFamilleSelected.Code);
                // Sets the flag explicitly in every branch, overriding whatever the setter just
                // did: with 3 options and a saved choice it ends true, with 1 option it ends
                // false, and with no saved choice it ends false. If the saved Code is not found
                // among 3 options, the selection is null but the flag is still true.
                if (RgptFamilles.Count>1)
                {
                    ClearRgptFamilleEnabled = true;
                }
                else
                {
                    ClearRgptFamilleEnabled = false;
                }
            }
            else
            {
                ClearRgptFamilleEnabled = false;
            }


            // Families are built like the groupings: wrapped, sorted by NormalizedLibelle, and
            // matched by Code.
            Familles = new ObservableCollection<FamilleViewModelWrapper>(
                FiltreSelected.Familles.Select(item => { return new FamilleViewModelWrapper(item); })
                                             .OrderBy(item => item.NormalizedLibelle));
            if (FiltreSelected.FamilleSelected!=null)
            {
                FamilleSelected = Familles.SingleOrDefault(item => item.Code == FiltreSelected.FamilleSelected.Code);
                if (Familles.Count > 1)
                {
                    ClearFamilleEnabled = true;
                }
                else
                {
                    ClearFamilleEnabled = false;
                }
            }
            else
            {
                ClearFamilleEnabled = false;
            }


            // Colours stay unwrapped and are sorted by Code, and the saved colour is matched by
            // Code as well.
            Couleurs = new ObservableCollection<Couleur>(FiltreSelected.Couleurs.OrderBy(item=> item.Code));
            if (FiltreSelected.CouleurSelected != null)
            {
                CouleurSelected = Couleurs.SingleOrDefault(item => item.Code == FiltreSelected.CouleurSelected.Code);
                if (Couleurs.Count > 1)
                {
                    ClearCouleurEnabled = true;
                }
                else
                {
                    ClearCouleurEnabled = false;
                }
            }
            else
            {
                ClearCouleurEnabled = false;
            }


            // Bounds and chosen values are copied as stored, without checking that Lower and Upper
            // lie between Min and Max.
            MinVolumeAlcool = FiltreSelected.VolumeAlcoolMin;
            LowerVolumeAlcool = FiltreSelected.VolumeAlcoolLower;
            MaxVolumeAlcool = FiltreSelected.VolumeAlcoolMax;
            UpperVolumeAlcool = FiltreSelected.VolumeAlcoolUpper;
            // Equal bounds leave nothing to choose, for example when every article has the same
            // degree, so Min = Max and the control is hidden. The Lower/Upper values are still
            // kept and written back on Valider.
            if (MinVolumeAlcool == MaxVolumeAlcool)
            {
                VolumeAlcoolIsVisible = false;
            }
            else
            {
                VolumeAlcoolIsVisible = true;
            }


            MinContenance = FiltreSelected.ContenanceMin;
            LowerContenance = FiltreSelected.ContenanceLower;
            MaxContenance = FiltreSelected.ContenanceMax;
            UpperContenance = FiltreSelected.ContenanceUpper;
            // Same rule for capacity: a single capacity value across all articles hides the
            // control.
            if (MinContenance == MaxContenance)
            {
                ContenanceIsVisible = false;
            }
            else
            {
                ContenanceIsVisible = true;
            }


            // Vintages are ordered by Annee, and the saved one is matched by Annee rather than by
            // reference.
            Millesimes = new ObservableCollection<Millesime>(FiltreSelected.Millesimes.OrderBy(item => item.Annee));
            if (FiltreSelected.MillesimeSelected != null)
            {
                MillesimeSelected = Millesimes.SingleOrDefault(item => item.Annee == FiltreSelected.MillesimeSelected.Annee);
                if (Millesimes.Count > 1)
                {
                    ClearMillesimeEnabled = true;
                }
                else
                {
                    ClearMillesimeEnabled = false;
                }
            }
            else
            {
                ClearMillesimeEnabled = false;
            }


            // Only plain value with no option list or clear button; copied straight from the
            // filter.
            PromotionsUniquementSelected = FiltreSelected.PromotionsUniquement;

        }

        /// <summary>
        /// Copies every edited value back into FiltreSelected, including ranges whose control is
        /// hidden and selections cleared to null, which reach the filter as null. The listener is
        /// notified before BackView runs.
        /// </summary>
        private void DoValiderCommand(object param)
        {
            // These are the wrapper instances from the lists, not the objects FiltreSelected held
            // before, so the filter now stores the view-model wrappers.
            FiltreSelected.RgptFamilleSelected = RgptFamilleSelected;
            FiltreSelected.FamilleSelected = FamilleSelected;
            FiltreSelected.VolumeAlcoolLower = LowerVolumeAlcool;
            FiltreSelected.VolumeAlcoolUpper = UpperVolumeAlcool;
            FiltreSelected.ContenanceLower = LowerContenance;
            FiltreSelected.ContenanceUpper = UpperContenance;
            FiltreSelected.CouleurSelected = CouleurSelected;
            FiltreSelected.MillesimeSelected = MillesimeSelected;
            FiltreSelected.PromotionsUniquement = PromotionsUniquementSelected;

            FireSelectedEvent(FiltreSelected);
            BackView();
        }

        /// <summary>
        /// Sends null in place of a filter and leaves FiltreSelected unchanged; what null means is
        /// up to the OnSelected subscriber.
        /// </summary>
        private void DoEffacerCommand(object param)
        {
            FireSelectedEvent(null);
            BackView();
        }
        /// <summary>
        /// Leaves without raising OnSelected, so no listener sees any change made on this screen.
        /// </summary>
        private void DoCroixCommand(object param)
        {
            BackView();
        }
        /// <summary>
        /// With a single grouping the guard makes this a no-op, which matches the setter never
        /// enabling the button in that case. The flag is lowered by hand because setting the
        /// selection to null does not touch it.
        /// </summary>
        private void DoClearRegroupementFamilleCommand(object param)
        {
            if (RgptFamilles.Count > 1)
            {
                RgptFamilleSelected = null;
                ClearRgptFamilleEnabled = false;
            }
        }
        /// <summary>
        /// Same guard and reset as for groupings, applied to the family list.
        /// </summary>
        private void DoClearFamilleCommand(object param)
        {
            if (Familles.Count > 1)
            {
                FamilleSelected = null;
                ClearFamilleEnabled = false;
            }
        }
        /// <summary>
        /// Clears the colour only when there is another to choose; otherwise nothing changes.
        /// </summary>
        private void DoClearCouleurCommand(object param)
        {
            if (Couleurs.Count > 1)
            {
                CouleurSelected = null;
                ClearCouleurEnabled = false;
            }
        }
        /// <summary>
        /// Clears the vintage under the same more-than-one rule and lowers its flag.
        /// </summary>
        private void DoClearMillesimeCommand(object param)
        {
            if (Millesimes.Count > 1)
            {
                MillesimeSelected = null;
                ClearMillesimeEnabled = false;
            }
        }

        #region Events
        /// <summary>
        /// The null-conditional makes this a no-op when nothing is assigned to OnSelected; the
        /// sender passed is always this view model.
        /// </summary>
        private void FireSelectedEvent(FiltreArticle filtreArticle)
        {
            OnSelected?.Invoke(this, filtreArticle);
        }
        #endregion
    }
}
