/*
 * Loads the highlights in force today for the signed-in client from the profile database on a
 * background task. It adds to a bound collection only those that point at a live promotion or
 * quantity discount, and sends a tapped highlight to the promotions catalogue. The constructor
 * sets the title, raises IsLoading and starts Load without waiting, so the view first sees an
 * empty list. Load posts each addition, and then the IsLoading reset, to the main thread.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.ViewModelWrappers;
using CocktailApp.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class PromotionsViewModel : StackViewModel
    {
        private readonly INavigation _navigation;
        private bool _isLoading;
        private System.Collections.ObjectModel.ObservableCollection<MiseEnAvantViewModelWrapper> _MisesEnAvant;
        private MiseEnAvantViewModelWrapper _MiseEnAvantSelected;


        public PromotionsViewModel(INavigation navigation) : base()
        {
            _navigation = navigation;
            ViewTitle = "PROMOTIONS";
            IsLoading = true;
            MisesEnAvant = new System.Collections.ObjectModel.ObservableCollection<MiseEnAvantViewModelWrapper>();

            // Load is async void and not awaited, so the constructor returns before any data
            // exists.
            Load();
        }
        private async void Load()
        {
            await Task.Run(() =>
            {
                // Keeps highlights for the client's warehouse, professional category, tariff and
                // code whose DateDebut and DateFin strings, parsed with DateTime.Parse, enclose
                // today inclusively. An empty bound is open-ended.
                var misesenavant = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(Commons.AppEnvironment.Instance.GetProfileDatabaseFile(), Commons.AppEnvironment.Instance.Client.CodeEntrepot, Commons.AppEnvironment.Instance.Client.CodeCategorieProfessionnelle, Commons.AppEnvironment.Instance.Client.CodeTarif, Commons.AppEnvironment.Instance.Client.Code).Where(item => (string.IsNullOrEmpty(item.DateDebut) || DateTime.Parse(item.DateDebut) <= DateTime.Now.Date) && (string.IsNullOrEmpty(item.DateFin) || DateTime.Parse(item.DateFin) >= DateTime.Now.Date));
                // Start and end are separate year, month and day numbers, compared field by field
                // from the most significant. A start in the current year but an earlier month
                // passes whatever its day, and one in the current month passes when its day is
                // today or earlier. The end test mirrors this, so both bounds are inclusive.
                // Quantity discounts below use the same window.
                var promotions = Business.Database.BusinessModels.PromotionBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(Commons.AppEnvironment.Instance.GetProfileDatabaseFile(), Commons.AppEnvironment.Instance.Client.Code, Commons.AppEnvironment.Instance.Client.CodeCategorieProfessionnelle, Commons.AppEnvironment.Instance.Client.CodeTarif).Where(item => (item.AnneeDebut < DateTime.Now.Year || (item.AnneeDebut == DateTime.Now.Year && (item.MoisDebut < DateTime.Now.Month || (item.MoisDebut == DateTime.Now.Month && (item.JourDebut < DateTime.Now.Day || item.JourDebut == DateTime.Now.Day))))) && (item.AnneeFin > DateTime.Now.Year || (item.AnneeFin == DateTime.Now.Year && (item.MoisFin > DateTime.Now.Month || (item.MoisFin == DateTime.Now.Month && (item.JourFin > DateTime.Now.Day || item.JourFin == DateTime.Now.Day))))));
                var remisesqte = Business.Database.BusinessModels.RemiseQuantitativeBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(Commons.AppEnvironment.Instance.GetProfileDatabaseFile(), Commons.AppEnvironment.Instance.Client.Code, Commons.AppEnvironment.Instance.Client.CodeCategorieProfessionnelle, Commons.AppEnvironment.Instance.Client.CodeTarif).Where(item => (item.AnneeDebut < DateTime.Now.Year || (item.AnneeDebut == DateTime.Now.Year && (item.MoisDebut < DateTime.Now.Month || (item.MoisDebut == DateTime.Now.Month && (item.JourDebut < DateTime.Now.Day || item.JourDebut == DateTime.Now.Day))))) && (item.AnneeFin > DateTime.Now.Year || (item.AnneeFin == DateTime.Now.Year && (item.MoisFin > DateTime.Now.Month || (item.MoisFin == DateTime.Now.Month && (item.JourFin > DateTime.Now.Day || item.JourFin == DateTime.Now.Day))))));

                if (misesenavant.Any())
                {
                    // A highlight is kept only if its TypeFichier and CodeFichier pair matches a
                    // live promotion under PROMO or a live quantity discount under REMQTE. Join
                    // yields one row per matching pair, and Union drops repeats only as far as the
                    // wrapper's equality allows. Rows are ordered by ascending Priorite, ties by
                    // descending DateDebut.
                    foreach (var miseenavant in misesenavant.Select(item => new MiseEnAvantViewModelWrapper(item)).Join(promotions, miseEnAvantPromo => new { Type = miseEnAvantPromo.TypeFichier, Code = miseEnAvantPromo.CodeFichier }, promotion => new { Type = "PROMO", Code = promotion.Code }, (miseEnAvantPromo, promotion) => miseEnAvantPromo).Union(misesenavant.Select(item => new MiseEnAvantViewModelWrapper(item)).Join(remisesqte, miseEnAvantRemise => new { Type = miseEnAvantRemise.TypeFichier, Code = miseEnAvantRemise.CodeFichier }, remqte => new { Type = "REMQTE", Code = remqte.Code }, (miseEnAvantRemise, remqte) => miseEnAvantRemise)).OrderBy(item => item.Priorite).ThenByDescending(item => item.DateDebut))
                        Device.BeginInvokeOnMainThread(() => MisesEnAvant.Add(miseenavant));
                }

                // Also reached when nothing matched, leaving the list empty but ending the loading
                // state.
                Device.BeginInvokeOnMainThread(() => IsLoading = false);
            });
        }


        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<MiseEnAvantViewModelWrapper> MisesEnAvant
        {
            get { return _MisesEnAvant; }
            set
            {
                _MisesEnAvant = value;
                RaisePropertyChanged("MisesEnAvant");
            }
        }

        public MiseEnAvantViewModelWrapper MiseEnAvantSelected
        {
            get { return _MiseEnAvantSelected; }
            set
            {
                // A null assignment is ignored. Any other value opens the catalogue in PROMOS mode
                // for the highlight's Code, then clears the field without a notification, so the
                // getter reads null afterwards.
                if (value != null)
                {
                    _MiseEnAvantSelected = value;
                    RaisePropertyChanged("MiseEnAvantSelected");

                    GoToSpecificView(new CatalogueView("PROMOS", _MiseEnAvantSelected.Code));

                    _MiseEnAvantSelected = null;
                }
            }
        }

    }

}
