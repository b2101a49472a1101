/*
 * Loads all clients from the profile database and lets one be picked. Load reads and wraps them on
 * a background task, ordered by Nom, then switches to the main thread to clear IsLoading and
 * publish the collection. Picking a non-null client raises OnSelected with it and then calls
 * BackView, so subscribers must attach before the pick.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModelWrappers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
	public class ClientViewModel : StackViewModel
	{
		#region Fields

		private readonly INavigation _navigation;
		/// <summary>
		/// The sender passed to this callback is the view model itself.
		/// </summary>
		public delegate void SelectedEvent(object sender, IClient client);
		public SelectedEvent OnSelected;

		private bool _isLoading;
		private ObservableCollection<ClientViewModelWrapper> _clients;
		private ClientViewModelWrapper _clientSelected;
		#endregion

		#region Constructers

		public ClientViewModel(INavigation navigation)
		{
			_navigation = navigation;
			ViewTitle = "CLIENT";
			IsLoading = true;
			Load();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called from the constructor without being awaited, so construction returns while loading
		/// is still underway and IsLoading stays true until then.
		/// </summary>
		private async void Load()
		{
			await Task.Run(() =>
			{
				// GetAll runs here on the background thread. The wrapping and sorting are deferred
				// and run only when the ObservableCollection enumerates the query on the main
				// thread.
				var clients = ClientBusinessModel.GetAll(AppEnvironment.Instance.GetProfileDatabaseFile()).Select((item) => { return new ClientViewModelWrapper(item); }).OrderBy((item) => { return item.Nom; });

				Device.BeginInvokeOnMainThread(() =>
				{
					IsLoading = false;
					Clients = new ObservableCollection<ClientViewModelWrapper>(clients);
				});
			});
		}

		private void FireSelectedEvent(IClient client)
		{
			// With no subscriber, the pick is not reported, but BackView still runs.
			OnSelected?.Invoke(this, client);
		}
		#endregion

		#region Properties

		public bool IsLoading
		{
			get => _isLoading;
			set
			{
				_isLoading = value;
				RaisePropertyChanged("IsLoading");
			}
		}

		public ObservableCollection<ClientViewModelWrapper> Clients
		{
			get => _clients;
			set
			{
				_clients = value;
				RaisePropertyChanged("Clients");
			}
		}

		public ClientViewModelWrapper ClientSelected
		{
			get => _clientSelected;
			set
			{
				if (value != null)
				{
					_clientSelected = value;
					RaisePropertyChanged("ClientSelected");
					FireSelectedEvent(_clientSelected);
					BackView();
				}
			}
		}

		#endregion
	}
}
