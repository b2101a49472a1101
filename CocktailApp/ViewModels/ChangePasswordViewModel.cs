/*
 * Runs a password-change form: three text fields and a flag that enables the validate button, each
 * raising a property-change notification when set. The old- and new-password commands only move
 * focus to the entry they receive as parameter. The confirm command checks, in order, that the old
 * password matches the current user's, that the new one is not blank, and that the confirmation is
 * identical. It then asks SynchroService to change the password. Only when that call succeeds does
 * it update the in-memory user and the master database, then call BackView.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.CustomControls;
using CocktailApp.Model.Entities;
using CocktailApp.Services;
using CocktailApp.ViewModelWrappers;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace CocktailApp.ViewModels
{
    public class ChangePasswordViewModel : StackViewModel
    {
        #region Fields

        private readonly INavigation _navigation;
        private UtilisateurViewModelWrapper _Utilisateur;
        private string _OldPassword;
        private string _NewPassword;
        private string _ConfirmPassword;
        private bool _ButtonValiderEnabled;
        #endregion

        #region Constructers

        public ChangePasswordViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "CHANGER MOT DE PASSE";

			// Fields start as empty strings rather than null, so the Equals calls in
			// DoConfirmPasswordCompletedCommand can run even if nothing was typed.
			OldPassword = "";
			NewPassword = "";
			ConfirmPassword = "";
			ButtonValiderEnabled = true;
			// The wrapper is for binding only; the confirm command reads
			// AppEnvironment.Instance.Utilisateur directly, not this wrapper.
			Utilisateur = new UtilisateurViewModelWrapper(AppEnvironment.Instance.Utilisateur);
        }

		#endregion

		#region Properties

		public UtilisateurViewModelWrapper Utilisateur
		{
			get => _Utilisateur;
			set
			{
				_Utilisateur = value;
				RaisePropertyChanged("Utilisateur");
			}
		}

		public string OldPassword
		{
			get => _OldPassword;
			set
			{
				_OldPassword = value;
				RaisePropertyChanged("OldPassword");
			}
		}

		public string NewPassword
		{
			get => _NewPassword;
			set
			{
				_NewPassword = value;
				RaisePropertyChanged("NewPassword");
			}
		}

		public string ConfirmPassword
		{
			get => _ConfirmPassword;
			set
			{
				_ConfirmPassword = value;
				RaisePropertyChanged("ConfirmPassword");
			}
		}

		public bool ButtonValiderEnabled
		{
			get => _ButtonValiderEnabled;
			set
			{
				_ButtonValiderEnabled = value;
				RaisePropertyChanged("ButtonValiderEnabled");
			}
		}

		private ICommand _OldPasswordCompletedCommand;
		public ICommand OldPasswordCompletedCommand
		{
			get
			{
				// Created on the first get and reused afterwards, so every binding gets the same
				// command instance.
				_OldPasswordCompletedCommand = _OldPasswordCompletedCommand ?? new RelayCommand(DoOldPasswordCompletedCommand);
				return _OldPasswordCompletedCommand;
			}
		}
		private void DoOldPasswordCompletedCommand(object param)
		{
			// The parameter must be a RoundedEntry; any other type makes the cast throw, and a
			// null parameter fails on Focus.
			var entry = (RoundedEntry)param;
			entry.Focus();
		}

		private ICommand _NewPasswordCompletedCommand;
		public ICommand NewPasswordCompletedCommand
		{
			get
			{
				_NewPasswordCompletedCommand = _NewPasswordCompletedCommand ?? new RelayCommand(DoNewPasswordCompletedCommand);
				return _NewPasswordCompletedCommand;
			}
		}
		private void DoNewPasswordCompletedCommand(object param)
		{
			var entry = (RoundedEntry)param;
			entry.Focus();
		}

		private ICommand _ConfirmPasswordCompletedCommand;
		public ICommand ConfirmPasswordCompletedCommand
		{
			get
			{
				_ConfirmPasswordCompletedCommand = _ConfirmPasswordCompletedCommand ?? new RelayCommand(DoConfirmPasswordCompletedCommand);
				return _ConfirmPasswordCompletedCommand;
			}
		}

		/// <summary>
		/// Each failed check shows its own alert and skips the later checks; the button flag is
		/// restored at the end of whichever branch ran.
		/// </summary>
		private async void DoConfirmPasswordCompletedCommand(object param)
		{
			// Kept false across every await below, including the alerts.
			ButtonValiderEnabled = false;
			var utilisateur = AppEnvironment.Instance.Utilisateur;
			// string.Equals(string) is an ordinal, case-sensitive comparison against the password
			// held in memory for the current user.
			if (OldPassword.Equals(utilisateur.Password))
			{
				// A blank or whitespace-only value such as "   " is rejected before the
				// confirmation is compared.
				if (!string.IsNullOrWhiteSpace(NewPassword))
				{
					if (NewPassword.Equals(ConfirmPassword))
					{
						var s = new SynchroService(AppEnvironment.Instance);
						var ret = await s.ChangePassword(utilisateur, NewPassword);
						// Local state changes only after the service reports success, so a failed
						// remote change leaves the stored password as it was.
						if (ret)
						{
							utilisateur.Password = NewPassword;
							AppEnvironment.Instance.Utilisateur = utilisateur;
							// Stamps the last-login field with local time in year-month-day
							// hour:minute:second.millisecond form before the record is written to
							// the master database.
							AppEnvironment.Instance.Utilisateur.DernierLogin = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
							UtilisateurBusinessModel.Update(AppEnvironment.Instance.GetMasterDatabaseFile(), new UtilisateurEntity(AppEnvironment.Instance.Utilisateur));
							BackView();
						}
						else
						{
							await Application.Current.MainPage.DisplayAlert("Mot de passe", "Erreur lors de la mise à jour du mot de passe", "OK");
						}
					}
					else
					{
						await Application.Current.MainPage.DisplayAlert("Mot de passe", "La confirmation ne correspond pas au nouveau mot de passe saisi", "OK");
					}
				}
				else
				{
					await Application.Current.MainPage.DisplayAlert("Mot de passe", "Saisissez un nouveau mot de passe", "OK");
				}
			}
			else
			{
				await Application.Current.MainPage.DisplayAlert("Mot de passe", "Ancien mot de passe invalide", "OK");
			}
			ButtonValiderEnabled = true;
		}
		#endregion
	}
}
