/*
 * Builds the client's order list for display by loading orders, and invoices when the user may see
 * them, on a background task. The merged list, sorted by validation date with the newest first, is
 * kept in _commandes. Its items are then copied into the bound Commandes collection in pages of
 * twenty. _currentCommandeIndex marks how far the copy has reached, and every add is posted to the
 * main thread. A new Load cancels and waits for the earlier load and page tasks before resetting
 * state. Selecting an item opens it, first fetching missing invoice lines through the web service
 * behind a cancelable popup.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using CocktailApp.Views;
using CocktailApp.WebServiceAccess.WebService;

namespace CocktailApp.ViewModels
{
    public class ListeCommandeViewModel : StackViewModel
    {
        private readonly INavigation _navigation;

        private List<CommandeViewModelWrapper> _commandes;
        private Task _loadingTask;
        private Task _loadingMoreTask;
        /// <summary>
        /// Shared by the load task and every LoadMore call, so cancelling it stops both the initial
        /// build and any page copy in progress.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Position in _commandes of the next item not yet added to Commandes.
        /// </summary>
        private int _currentCommandeIndex;
        /// <summary>
        /// When set, LoadMore returns at once without adding anything, so an overlapping page
        /// request is dropped rather than queued.
        /// </summary>
        private bool _isBusy;

        public ListeCommandeViewModel(INavigation navigation) : base()
        {
            _navigation = navigation;
            ViewTitle = "COMMANDES";
            // Load is only started when a client is set, because the background task reads
            // Client.Code.
            if (AppEnvironment.Instance.Client != null)
            {
                Load();
            }
        }

        public bool IsLoading { get => _isLoading; set { _isLoading = value; RaisePropertyChanged("IsLoading"); } }
        public bool IsEmpty { get => _IsEmpty; set { _IsEmpty = value; RaisePropertyChanged("IsEmpty"); } }
        public bool IsFull { get => _IsFull; set { _IsFull = value; RaisePropertyChanged("IsFull"); } }
        public ObservableCollection<CommandeViewModelWrapper> Commandes { get => _Commandes; set { _Commandes = value; RaisePropertyChanged("Commandes"); } }
        /// <summary>
        /// A null value is ignored. A non-null value is announced, then opened, then the backing
        /// field is reset to null without a notification, so the getter returns null afterwards.
        /// </summary>
        public CommandeViewModelWrapper CommandeSelected { get => _CommandeSelected; set { if (value != null) { _CommandeSelected = value; RaisePropertyChanged("CommandeSelected"); Open(value); _CommandeSelected = null; } } }
        public UtilisateurViewModelWrapper Utilisateur { get => _Utilisateur; set { _Utilisateur = value; RaisePropertyChanged("Utilisateur"); } }
        public ICommand LoadMoreCommand { get => _LoadMoreCommand ?? (_LoadMoreCommand = new RelayCommand(DoLoadMoreCommand)); }

        private bool _isLoading;
        private bool _IsEmpty;
        private bool _IsFull;
        private ObservableCollection<CommandeViewModelWrapper> _Commandes;
        private CommandeViewModelWrapper _CommandeSelected;
        private UtilisateurViewModelWrapper _Utilisateur;
        private ICommand _LoadMoreCommand;

        private void Load()
        {
            // The first call only needs a token. A later call cancels the previous token and
            // blocks until the earlier load task and any page task finish. Both task bodies catch
            // every exception, so Wait returns normally here.
            if (_loadingTask == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }
            else
            {
                _cancellationTokenSource.Cancel();
                _loadingTask.Wait();

                if (_loadingMoreTask != null)
                {
                    _loadingMoreTask.Wait();
                }

                _cancellationTokenSource = new CancellationTokenSource();
            }

            // State is reset before the task starts, and Commandes is replaced by a new empty
            // collection, so items from a previous load disappear.
            Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);
            IsLoading = true;
            IsEmpty = false;
            IsFull = false;
            _isBusy = false;
            Commandes = new ObservableCollection<CommandeViewModelWrapper>();

            _loadingTask = Task.Run(() =>
            {
                try
                {
                    var commandelist = CommandeBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code).Select((CommandeEntity item) => { return new CommandeViewModelWrapper(item); }).ToList();
                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                    // A null authorization counts as "N", so invoices are merged only when it is
                    // exactly "O".
                    if ((Utilisateur.AutorisationFactures ?? "N").Equals("O"))
                    {
                        var factures = FactureBusinessModel.GetAllByCodeClient(AppEnvironment.Instance.GetProfileDatabaseFile(), AppEnvironment.Instance.Client.Code);
                        foreach (var facture in factures)
                        {
                            _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                            // Example: an order with CodeIntegration X and an invoice with
                            // NumeroCommande X leave only the invoice wrapper in the list. An
                            // invoice with no matching order is still added.
                            commandelist.RemoveAll((CommandeViewModelWrapper item) => { return item.CodeIntegration == facture.NumeroCommande; });
                            commandelist.Add(new CommandeViewModelWrapper(facture));
                        }
                    }

                    if (commandelist.Any())
                    {
                        _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                        _commandes = commandelist.OrderByDescending((CommandeViewModelWrapper item) => { return item.DateValidation; }).ToList();
                        _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                        _currentCommandeIndex = 0;
                        // The first page is copied on this background thread. The state check
                        // below is posted to the main thread after that page's adds were posted.
                        LoadMore(20);
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (Commandes.Any())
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
                        // An empty list keeps later LoadMore calls from touching a list left over
                        // from an earlier load.
                        _commandes = new List<CommandeViewModelWrapper>();
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsLoading = false;
                            IsEmpty = true;
                            IsFull = false;
                        });
                    }
                }
                catch (TaskCanceledException)
                {
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // Other errors are only written to the console. The flags stay as set at the
                    // start, so IsLoading remains true.
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                }
            });
        }

        /// <summary>
        /// Copies up to nbCommandes items starting at _currentCommandeIndex. Example with 45 items,
        /// index 20 and nbCommandes 20: items 20 to 39 are added and the index becomes 40. The next
        /// call adds items 40 to 44 and leaves the index at 45. Later calls add nothing.
        /// </summary>
        private void LoadMore(int nbCommandes)
        {
            if (!_isBusy)
            {
                _isBusy = true;
                int increment = 0;
                for (int i = _currentCommandeIndex; i < _commandes.Count; i++)
                {
                    if (increment >= nbCommandes)
                    {
                        _isBusy = false;
                        return;
                    }

                    CommandeViewModelWrapper newcommande = _commandes[i];
                    Device.BeginInvokeOnMainThread(() => { Commandes.Add(newcommande); });
                    increment++;
                    // A cancellation thrown here leaves _isBusy set until the next Load resets it.
                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                    _currentCommandeIndex = i + 1;
                }
                _isBusy = false;
            }
        }

        /// <summary>
        /// Invoiced orders open by CodeFacture, but only once their lines exist in the local
        /// database. If none are stored, the lines are downloaded first. Any other order opens
        /// directly by Code.
        /// </summary>
        private async void Open(CommandeViewModelWrapper commande)
        {
            if (commande.Statut == CommandeStatutEnum.Facturee)
            {
                MessageView loading;
                var launchfacture = true;
                if (FactureLigneBusinessModel.GetAllByCodeFacture(AppEnvironment.Instance.GetProfileDatabaseFile(), commande.CodeFacture).Count == 0)
                {
                    var cancellationTokenSource = new CancellationTokenSource();
                    loading = new MessageView("CHARGEMENT", string.Empty, string.Empty, "Chargement en cours...", true, null, "ANNULER", null);
                    // Closing the popup with its cancel button cancels the token handed to the web
                    // service, which interrupts the download.
                    loading.OnClose += (sender) =>
                    {
                        cancellationTokenSource.Cancel();
                    };

                    await _navigation.PushPopupAsync(loading, true);
                    try
                    {
                        var synchroservice = new SynchroService(AppEnvironment.Instance);
                        // The web service client is built with the popup's token so that a user
                        // cancel reaches the request.
                        CocktailWebservice webservice = synchroservice.SetUserAuthentification(AppEnvironment.Instance.Utilisateur, cancellationTokenSource.Token, "", true);
                        if (!await synchroservice.GetFactureLignes(webservice, commande.CodeFacture))
                        {
                            // A false result and a thrown exception are treated alike: the invoice
                            // view is not opened.
                            launchfacture = false;
                        }
                    }
                    catch (Exception)
                    {
                        launchfacture = false;
                    }
                    // Reached on both outcomes, since the exception is caught above, so the
                    // loading popup is always removed before continuing.
                    await _navigation.PopPopupAsync(true);
                }

                if (launchfacture)
                {
                    GoToSpecificView(new CommandeView("FACTURE", commande.CodeFacture));
                }
                else
                {
                    // The failure alert is posted to the main thread instead of opening the view.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DependencyEnvironment.Container.GetInstance<IAlertService>().ShortAlert("Une erreur est survenue lors de la récupération de la facture");
                    });
                }
            }
            else
            {
                GoToSpecificView(new CommandeView("COMMANDE", commande.Code));
            }
        }

        private void DoLoadMoreCommand(object param)
        {
            // Each command run starts a new task and overwrites _loadingMoreTask, so Load waits
            // only on the most recent one. Every exception from LoadMore is discarded.
            _loadingMoreTask = Task.Run(() =>
            {
                try
                {
                    LoadMore(20);
                }
                catch (TaskCanceledException)
                {
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception)
                {
                }
            });
        }
    }
}
