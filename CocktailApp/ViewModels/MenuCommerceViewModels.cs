/*
 * Two popup-driven view models: one pages a history of transfers from the profile database into a
 * grouped list, the other picks a sort order for articles. For transfers, Load reads every
 * transfer on a background task and builds one empty group per transfer, ordered by descending
 * code. LoadMore then appends those groups to the bound collection twenty at a time, with each add
 * posted to the main thread. Expanding a group fetches its lines from the database, and collapsing
 * it clears them. Load, LoadMore and the load-more command share a cancellation source, a paging
 * index and a busy flag, so Load cancels and waits for both running tasks before it resets them.
 * The sort model marks the current criterion on creation, then raises OnSelected with the chosen
 * criterion and closes its popup.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Messages;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Models;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    /// <summary>
    /// Drives the transfer history list: the loading, empty and full flags, the paged groups, the
    /// lines fetched on expansion, and the delete, refresh and sync commands.
    /// </summary>
    public class TransfertViewModel : StackViewModel
    {
        #region Members
        /// <summary>
        /// Used to push the line detail popup.
        /// </summary>
        readonly INavigation _navigation;

        /// <summary>
        /// Every transfer read by the last load, wrapped for display.
        /// </summary>
        List<TransfertViewModelWrapper> _transferts;
        /// <summary>
        /// The full sorted list of groups that LoadMore pages from; the bound GroupedTransferts
        /// only ever holds a prefix of it.
        /// </summary>
        List<Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>> groupedtransferts;
        /// <summary>
        /// The background load task; Load waits on it before it starts a new one.
        /// </summary>
        Task _loadingTask;
        /// <summary>
        /// The last background load-more task, kept so that Load can wait for it too.
        /// </summary>
        Task _loadingMoreTask;
        /// <summary>
        /// Shared by the load task and LoadMore; a new source is created on every Load, after the
        /// previous tasks have ended.
        /// </summary>
        CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Index in groupedtransferts of the next group to append.
        /// </summary>
        int _currentGroupIndex;
        /// <summary>
        /// Makes a second LoadMore call return at once while one is already looping.
        /// </summary>
        bool _isBusy = false;

        #endregion


        /// <summary>
        /// Loading starts from the constructor, so the list begins to fill as soon as the view
        /// model exists.
        /// </summary>
        public TransfertViewModel(INavigation navigation)
        {
            _navigation = navigation;

            ViewTitle = "TRANSFERTS";

            // Load is not awaited: it returns once the background task has been started.
            Load();
        }



        /// <summary>
        /// Restarts loading from scratch. If a previous load exists, it is cancelled, and the
        /// caller blocks until that task and any load-more task have finished, so that no old task
        /// can still add groups to the new collection or move the paging index.
        /// </summary>
        void Load()
        {
            // checks if a load operation is running
            if (_loadingTask == null)
            {
                // no load operation is running: get ready to load new data
                _cancellationTokenSource = new CancellationTokenSource();
            }
            else
            {
                // a load operation is running: ask it to cancel
                _cancellationTokenSource.Cancel();

                // wait for the current load operation is cancelled
                _loadingTask.Wait();

                // wait while loadmore is done
                if(_loadingMoreTask != null)
                {
                    _loadingMoreTask.Wait();
                }

                // creates a cancellation token
                _cancellationTokenSource = new CancellationTokenSource();
            }


            // started startup
            IsLoading = true;
            // IsLoading, IsEmpty and IsFull work as a three-state display: loading while the task
            // runs, then exactly one of empty or full.
            IsEmpty = false;
            IsFull = false;

            // Cleared here because a LoadMore stopped by cancellation exits through an exception
            // before it can reset the flag itself.
            _isBusy = false;

            // initialize the list
            GroupedTransferts = new ObservableCollection<Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>>();

            // runs on background thread
            _loadingTask = Task.Run(() =>
            {
                // Cancellation exceptions end the task silently; any other exception is written to
                // the console, and the flags then keep their loading state.
                try
                {
                    // gets the filtered items from database
                    _transferts = Business.Database.BusinessModels.TransfertBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile())
                        .Select(item => new TransfertViewModelWrapper(item)).ToList();

                    // if the user cancels the load operation
                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();


                    // With no transfers, the else branch still assigns an empty group list, so a
                    // later load-more loops zero times.
                    if (_transferts.Any())
                    {
                        // one group per transfert, ordered by descending code
                        groupedtransferts = _transferts.Select(item => new Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>(item, new ObservableCollection<TransfertLigneViewModelWrapper>()))
                            .OrderByDescending(item => item.Key.Code)
                            .ToList();

                        // if the user cancels the load operation
                        _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                        // index courant du group
                        _currentGroupIndex = 0;

                        // charger les 20 premiers
                        LoadMore(20);

                        // updates the UI on the main thread
                        Device.BeginInvokeOnMainThread(() => 
                        {
                            // This check is posted after the adds that LoadMore queued, so it sees
                            // the first page of groups once they are in the collection.
                            if (GroupedTransferts.Any())
                            {
                                IsLoading = false;
                                IsEmpty = false;
                                IsFull = true;
                            }
                            else
                            {
                                IsLoading = false;
                                IsEmpty = true;
                                IsFull = false;
                            }
                        });                        
                    }
                    else
                    {
                        // Replaces any group list left by a previous load, so paging cannot resume
                        // on stale data.
                        groupedtransferts = new List<Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>>();
                        // Nothing to page, so the list goes straight to the empty state.
                        Device.BeginInvokeOnMainThread(() => { IsLoading = false; IsEmpty = true; IsFull = false; });
                    }
                }
                catch (TaskCanceledException)
                {
                    // if a task is cancelled, don't care
                }
                catch (OperationCanceledException)
                {
                    // if a task is cancelled, don't care
                }
                catch (Exception e)
                {
                    // Only the message and stack trace are logged; the UI is not told about the
                    // failure.
                    Console.WriteLine(e.Message);
                    Console.WriteLine(e.StackTrace);
                }
            });
        }

        /// <summary>
        /// Appends up to nbTransferts groups, starting at _currentGroupIndex. With 45 groups and a
        /// count of 20, the first call adds groups 0 to 19 and leaves the index at 20; the next
        /// adds 20 to 39; the third adds 40 to 44 and leaves 45, after which calls add nothing.
        /// </summary>
        private void LoadMore(int nbTransferts)
        {
            // A concurrent call is dropped, not queued, so a load-more request during a running
            // page does nothing.
            if (_isBusy) { return; }
            _isBusy = true;


            // Counts the groups added by this call only.
            int nbChargé = 0;

            // The limit is tested at the top of each pass, so after the twentieth add the loop
            // runs once more, then returns with the index already on the next unshown group.
            for (int i = _currentGroupIndex; i < groupedtransferts.Count; i++)
            {
                // Clears the busy flag before the early return, so the next page can be requested.
                if (nbChargé >= nbTransferts)
                {
                    _isBusy = false;
                    return;
                }
                // load list wit grouptransferts

                var newgroup = groupedtransferts[i];

                // The group is captured in a local so that each posted action adds its own group;
                // the add itself runs later on the main thread.
                Device.BeginInvokeOnMainThread(() => GroupedTransferts.Add(newgroup));

                // Counted as soon as the add is queued, not when it runs.
                nbChargé++;

                // if the user cancels the load operation
                _cancellationTokenSource.Token.ThrowIfCancellationRequested();

                // Updated only after the cancellation check, so a cancelled pass does not advance
                // past the group it just queued.
                _currentGroupIndex = i + 1;
            }
            // Reached when the source runs out before the limit.
            _isBusy = false;
        }


        #region Page Detail Ligne
        /// <summary>
        /// Opens the line detail popup for the selected line. The page is built before the first
        /// await, so the selected line's code is read before the TransfertSelected setter clears
        /// the field.
        /// </summary>
        async void Details(int codeTransfertLigne)
        {
            // The page receives the code taken from the selected line.
            var page = new Views.TransfertLigneDetailsView(_TransfertSelected.Code);
            // Not awaited by callers, so the setter returns while the popup is still opening.
            await _navigation.PushPopupAsync(page);
        }
        #endregion


        #region Properties


        /// <summary>
        /// Replaced wholesale on each Load, which raises a change notification so the bound list
        /// rebinds to the new collection.
        /// </summary>
        private ObservableCollection<Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>> _GroupedTransferts;
        public ObservableCollection<Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>> GroupedTransferts
        {
            get { return _GroupedTransferts; }
            set
            {
                _GroupedTransferts = value;
                RaisePropertyChanged("GroupedTransferts");
            }
        }

        /// <summary>
        /// Represente l'etat de chargement de la liste
        /// </summary>
        private bool _isLoading = true;
        /// <summary>
        /// Starts true, because loading begins in the constructor.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Represente l'etat du chargement de la liste si elle ne contient rien
        /// </summary>
        private bool _IsEmpty = false;
        /// <summary>
        /// True only after a finished load that produced no groups.
        /// </summary>
        public bool IsEmpty
        {
            get { return _IsEmpty; }
            set
            {
                _IsEmpty = value;
                RaisePropertyChanged("IsEmpty");
            }
        }

        /// <summary>
        /// Represente l'etat du chargement de la liste si elle contient des items
        /// </summary>
        private bool _IsFull = false;
        /// <summary>
        /// True only after a finished load that showed at least one group.
        /// </summary>
        public bool IsFull
        {
            get { return _IsFull; }
            set
            {
                _IsFull = value;
                RaisePropertyChanged("IsFull");
            }
        }


        /// <summary>
        /// L'item selectionner
        /// </summary>
        private TransfertLigneViewModelWrapper _TransfertSelected = null;
        /// <summary>
        /// Acts as a tap handler rather than as stored state: a non-null value opens that line's
        /// details, and the field is then reset.
        /// </summary>
        public TransfertLigneViewModelWrapper TransfertSelected
        {
            get { return _TransfertSelected; }
            set
            {
                // Ignores the null a list sends when its selection is cleared.
                if (value == null) return;

                _TransfertSelected = value;
                RaisePropertyChanged("TransfertSelected");
                // Details reads _TransfertSelected, so it has to run before the reset below.
                Details(_TransfertSelected.Code);
                // Reset without a change notification, so the getter returns null afterwards.
                _TransfertSelected = null;
            }
        }

        #endregion


        #region Commands
        private ICommand _deleteCommand;
        /// <summary>
        /// Built lazily, and the same command instance is returned on every read.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                _deleteCommand = _deleteCommand ?? new RelayCommand(DoDeleteCommand);
                return _deleteCommand;
            }
        }
        /// <summary>
        /// After confirmation, deletes all transfers and all transfer lines from the profile
        /// database, reloads the now empty list and shows a short toast.
        /// </summary>
        private async void DoDeleteCommand(object param)
        {
            if (await Application.Current.MainPage.DisplayAlert("Transfert", "Voulez-vous vraiment vider l'historique ?", "Oui", "Non"))
            {
                // Runs on the caller's thread before the reload, so Load reads the emptied tables.
                Business.Database.BusinessModels.TransfertBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());
                Business.Database.BusinessModels.TransfertLigneBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());

                // Blocks until any running load or load-more has finished, then starts a fresh
                // load.
                Load();

                Device.BeginInvokeOnMainThread(() =>
                {
                    // The alert service is resolved from the dependency container each time.
                    DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Historique des transferts vidé");
                });
            }
        }



        private ICommand _refreshCommand;
        public ICommand RefreshCommand
        {
            get
            {
                _refreshCommand = _refreshCommand ?? new RelayCommand(DoRefreshCommand);
                return _refreshCommand;
            }
        }
        /// <summary>
        /// A refresh is a full Load: paging restarts at the first twenty groups.
        /// </summary>
        private void DoRefreshCommand(object param)
        {
            Load();
        }

        private ICommand _GroupExpandCommand;
        public ICommand GroupExpandCommand
        {
            get
            {
                _GroupExpandCommand = _GroupExpandCommand ?? new RelayCommand(DoGroupExpandCommand);
                return _GroupExpandCommand;
            }
        }

        /// <summary>
        /// Toggles one group. On expand, its lines are read from the database, ordered by
        /// descending code and added; on collapse, they are removed. Lines are therefore fetched
        /// again on every expansion.
        /// </summary>
        private void DoGroupExpandCommand(object param)
        {
            // A null parameter is ignored; a parameter that is not this grouping type throws on
            // the cast.
            if (param == null)
                return;

            Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper> group = (Grouping<TransfertViewModelWrapper, TransfertLigneViewModelWrapper>)param;

            // The flag is flipped first, and its new value selects the branch below.
            group.Key.IsExpanded = !group.Key.IsExpanded;

            if (group.Key.IsExpanded)
            {
                // A synchronous database read on the caller's thread; each line is appended one by
                // one to the observable group.
                Business.Database.BusinessModels.TransfertLigneBusinessModel
                    .GetByCodeTransfert(AppEnvironment.Instance.GetProfileDatabaseFile(), group.Key.Code)
                    .Select(item => new TransfertLigneViewModelWrapper(item))
                    .OrderByDescending(item => item.Code)
                    .ToList()
                    .ForEach(group.Add);
            } else
            {
                // Collapsing discards the lines, so the next expansion reloads them.
                group.Clear();
            }
        }



        private ICommand _ViderCommand;
        public ICommand ViderCommand
        {
            get
            {
                _ViderCommand = _ViderCommand ?? new RelayCommand(DoViderCommand);
                return _ViderCommand;
            }
        }
        /// <summary>
        /// Same steps as the delete command: confirm, delete both tables, reload, then show the
        /// toast.
        /// </summary>
        private async void DoViderCommand(object param)
        {
            if (await Application.Current.MainPage.DisplayAlert("Transfert", "Voulez-vous vraiment vider l'historique ?", "Oui", "Non"))
            {
                // Transfers are deleted before their lines; both calls use the same profile
                // database file.
                Business.Database.BusinessModels.TransfertBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());
                Business.Database.BusinessModels.TransfertLigneBusinessModel.DeleteAll(AppEnvironment.Instance.GetProfileDatabaseFile());

                // Blocks until any earlier load work has finished before starting over.
                Load(); // recharge la liste

                Device.BeginInvokeOnMainThread(() =>
                {
                    // Posted to the main thread, since this method may resume on another thread
                    // after the awaited alert.
                    DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Historique des transferts vidé");
                });
            }
        }

        private ICommand _ForcerSynchronisationCommand;
        public ICommand ForcerSynchronisationCommand
        {
            get
            {
                _ForcerSynchronisationCommand = _ForcerSynchronisationCommand ?? new RelayCommand(DoForcerSynchronisationCommand);
                return _ForcerSynchronisationCommand;
            }
        }
        /// <summary>
        /// Asks for a long synchronisation through the messaging center; whoever subscribes to
        /// BackgroundTaskMessage with the "RUN" key runs it, and this method does not wait for it.
        /// </summary>
        private void DoForcerSynchronisationCommand(object param)
        {
            // The message key and the enum value must match what the subscriber listens for.
            MessagingCenter.Send<BackgroundTaskMessage, BackgroundTaskActionEnum>(new BackgroundTaskMessage(), "RUN", BackgroundTaskActionEnum.RunSynchroLongue);
        }



        private ICommand _LoadMoreCommand;
        public ICommand LoadMoreCommand
        {
            get
            {
                _LoadMoreCommand = _LoadMoreCommand ?? new RelayCommand(DoLoadMoreCommand);
                return _LoadMoreCommand;
            }
        }
        /// <summary>
        /// Appends the next twenty groups on a background task. The task is stored so Load can wait
        /// for it. Every exception is caught and dropped, so a failed page leaves the list as it
        /// was.
        /// </summary>
        private void DoLoadMoreCommand(object param)
        {
            // on charge la suite en arrière plan
            _loadingMoreTask = Task.Run(() =>
            {
                try
                {
                    // Does nothing if another LoadMore is running or if the paging index is
                    // already at the end.
                    LoadMore(20);
                }
                catch (TaskCanceledException)
                {
                    // if a task is cancelled, don't care
                }
                catch (OperationCanceledException)
                {
                    // if a task is cancelled, don't care
                }
                catch (Exception)
                {
                }
            });


           
        }
        #endregion

    }



    /// <summary>
    /// Sort picker popup: it highlights the current criterion, turns a tapped button's parameter
    /// into a TriArticle, reports it through OnSelected and closes itself.
    /// </summary>
    public class TrierViewModel : BaseViewModel
    {
        #region Members
        readonly INavigation _navigation;
        #endregion

        /// <summary>
        /// Signature of the callback that receives the chosen sort criterion.
        /// </summary>
        public delegate void SelectedEvent(object sender, TriArticle triArticle);
        /// <summary>
        /// A public delegate field rather than an event, so callers can assign it directly or
        /// combine handlers with +=.
        /// </summary>
        public SelectedEvent OnSelected;


        /// <summary>
        /// Sets only the flag that matches the current sort, so at most one of the flags starts
        /// true; a value with no case leaves all of them false.
        /// </summary>
        public TrierViewModel(INavigation navigation, TriArticle triSelected)
        {
            _navigation = navigation;

            // The Asc and Dsc cases drive the toggles in DoSortCommand: for example, a selected
            // NameAsc makes the next Name tap produce NameDsc.
            switch (triSelected.TypeTri)
            {
                case TriArticle.TypeTriArticle.NameAsc:
                    NameAscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.NameDsc:
                    NameDscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.PriceAsc:
                    PriceAscSelected = true;
                    break;
                case TriArticle.TypeTriArticle.PriceDsc:
                    PriceDscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.Promo:
                    PromoSelected = true;
                    break;

                case TriArticle.TypeTriArticle.Famille:
                    FamilleSelected = true;
                    break;

                case TriArticle.TypeTriArticle.VolumeAlcoolAsc:
                    VolumeAlcoolAscSelected = true;
                    break;
                case TriArticle.TypeTriArticle.VolumeAlcoolDsc:
                    VolumeAlcoolDscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.ContenanceAsc:
                    ContenanceAscSelected = true;
                    break;
                case TriArticle.TypeTriArticle.ContenanceDsc:
                    ContenanceDscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.Couleur:
                    CouleurSelected = true;
                    break;

                case TriArticle.TypeTriArticle.MillesimeAsc:
                    MillesimeAscSelected = true;
                    break;
                case TriArticle.TypeTriArticle.MillesimeDsc:
                    MillesimeDscSelected = true;
                    break;

                case TriArticle.TypeTriArticle.Nouveaute:
                    NouveauteSelected = true;
                    break;
            }
        }

        /// <summary>
        /// Pops the popup without the caller awaiting it.
        /// </summary>
        async void Close()
        {
            await _navigation.PopPopupAsync();
        }

        /// <summary>
        /// Déclenche l'évenement OnSelected en renvoyant le critère de trie choisit
        /// </summary>
        /// <param name="triArticle"></param>
        private void FireSelectedEvent(TriArticle triArticle)
        {
            // Checked so that a popup opened with no subscriber still closes without throwing.
            if (OnSelected != null)                                     // events check for null subscribers
            {
                OnSelected(this, triArticle);
            }
        }

        #region Properties

        private bool _NameAscSelected;
        public bool NameAscSelected
        {
            get { return _NameAscSelected; }
            set
            {
                _NameAscSelected = value;
                RaisePropertyChanged("NameAscSelected");
            }
        }
        private bool _NameDscSelected;
        public bool NameDscSelected
        {
            get { return _NameDscSelected; }
            set
            {
                _NameDscSelected = value;
                RaisePropertyChanged("NameDscSelected");
            }
        }
        private bool _PriceAscSelected;
        public bool PriceAscSelected
        {
            get { return _PriceAscSelected; }
            set
            {
                _PriceAscSelected = value;
                RaisePropertyChanged("PriceAscSelected");
            }
        }
        private bool _PriceDscSelected;
        public bool PriceDscSelected
        {
            get { return _PriceDscSelected; }
            set
            {
                _PriceDscSelected = value;
                RaisePropertyChanged("PriceDscSelected");
            }
        }
        private bool _PromoSelected;
        public bool PromoSelected
        {
            get { return _PromoSelected; }
            set
            {
                _PromoSelected = value;
                RaisePropertyChanged("PromoSelected");
            }
        }
        private bool _FamilleSelected;
        public bool FamilleSelected
        {
            get { return _FamilleSelected; }
            set
            {
                _FamilleSelected = value;
                RaisePropertyChanged("FamilleSelected");
            }
        }
        private bool _VolumeAlcoolAscSelected;
        public bool VolumeAlcoolAscSelected
        {
            get { return _VolumeAlcoolAscSelected; }
            set
            {
                _VolumeAlcoolAscSelected = value;
                RaisePropertyChanged("VolumeAlcoolAscSelected");
            }
        }
        private bool _VolumeAlcoolDscSelected;
        public bool VolumeAlcoolDscSelected
        {
            get { return _VolumeAlcoolDscSelected; }
            set
            {
                _VolumeAlcoolDscSelected = value;
                RaisePropertyChanged("VolumeAlcoolDscSelected");
            }
        }
        private bool _ContenanceAscSelected;
        public bool ContenanceAscSelected
        {
            get { return _ContenanceAscSelected; }
            set
            {
                _ContenanceAscSelected = value;
                RaisePropertyChanged("ContenanceAscSelected");
            }
        }
        private bool _ContenanceDscSelected;
        public bool ContenanceDscSelected
        {
            get { return _ContenanceDscSelected; }
            set
            {
                _ContenanceDscSelected = value;
                RaisePropertyChanged("ContenanceDscSelected");
            }
        }
        private bool _CouleurSelected;
        public bool CouleurSelected
        {
            get { return _CouleurSelected; }
            set
            {
                _CouleurSelected = value;
                RaisePropertyChanged("CouleurSelected");
            }
        }
        private bool _MillesimeAscSelected;
        public bool MillesimeAscSelected
        {
            get { return _MillesimeAscSelected; }
            set
            {
                _MillesimeAscSelected = value;
                RaisePropertyChanged("MillesimeAscSelected");
            }
        }
        private bool _MillesimeDscSelected;
        public bool MillesimeDscSelected
        {
            get { return _MillesimeDscSelected; }
            set
            {
                _MillesimeDscSelected = value;
                RaisePropertyChanged("MillesimeDscSelected");
            }
        }
        private bool _NouveauteSelected;
        public bool NouveauteSelected
        {
            get { return _NouveauteSelected; }
            set
            {
                _NouveauteSelected = value;
                RaisePropertyChanged("NouveauteSelected");
            }
        }
        #endregion

        #region Commands

        private ICommand _sortCommand;
        public ICommand SortCommand
        {
            get
            {
                _sortCommand = _sortCommand ?? new RelayCommand(DoSortCommand);
                return _sortCommand;
            }
        }
        /// <summary>
        /// Maps the button parameter to a criterion. Name, VolumeAlcool, Contenance and Millesime
        /// toggle: if the ascending flag was set when the popup opened, the choice is descending,
        /// otherwise ascending. Price uses separate PriceAsc and PriceDsc parameters. An unknown
        /// string gives NameAsc, and a null parameter throws before anything is raised.
        /// </summary>
        private void DoSortCommand(object param)
        {
            TriArticle tri;

            switch (param.ToString())
            {
                case "Name":
                    // Opened with NameAsc, this yields NameDsc; opened with NameDsc or any other
                    // sort, it yields NameAsc.
                    tri = NameAscSelected ? TriArticle.NameDsc : TriArticle.NameAsc;
                    break;

                case "PriceAsc":
                    tri = TriArticle.PriceAsc;
                    break;
                case "PriceDsc":
                    tri = TriArticle.PriceDsc;
                    break;
                case "Promo":
                    tri = TriArticle.Promo;
                    break;
                case "Famille":
                    tri = TriArticle.Famille;
                    break;

                case "VolumeAlcool":
                    // Only the ascending flag is tested, so a current VolumeAlcoolDsc switches
                    // back to ascending.
                    tri = VolumeAlcoolAscSelected ? TriArticle.VolumeAlcoolDsc : TriArticle.VolumeAlcoolAsc;
                    break;
                case "Contenance":
                    tri = ContenanceAscSelected ? TriArticle.ContenanceDsc : TriArticle.ContenanceAsc;
                    break;

                case "Couleur":
                    tri = TriArticle.Couleur;
                    break;

                case "Millesime":
                    tri = MillesimeAscSelected ? TriArticle.MillesimeDsc : TriArticle.MillesimeAsc;
                    break;

                case "Nouveaute":
                    tri = TriArticle.Nouveaute;
                    break;

                default:
                    // The fallback for any parameter that no case matches.
                    tri = TriArticle.NameAsc;
                    break;
            }

            // relasch de l'event
            FireSelectedEvent(tri);

            // close dialog
            Close();
        }
        #endregion

    }
}
