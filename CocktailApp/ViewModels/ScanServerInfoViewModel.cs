/*
 * Handles the server-code scan page: each scanner result is parsed into a ServerInfo and, if it is
 * valid, AjoutProfilView is pushed. IsAnalyzing is turned off as soon as a result arrives, so
 * further reads are not handled while one is processed. It is turned back on after an unreadable
 * code or when the stack returns here. PagePrecedenteText shows the title of the page that opened
 * this one.
 */
using CocktailApp.Commons;
using CocktailApp.Models;
using CocktailApp.Views;
using System.Windows.Input;
using Xamarin.Forms;
using ZXing;

namespace CocktailApp.ViewModels
{
    public class ScanServerInfoViewModel : StackViewModel
    {
        #region Fields

        private readonly INavigation _navigation;
        private bool _IsScanning;
        private bool _IsAnalyzing;

        #endregion

        #region Constructers

        public ScanServerInfoViewModel(INavigation navigation)
        {
            _navigation = navigation;
            ViewTitle = "SCANNER LE CODE DU SERVEUR";
            // Read in the constructor. The new view is built before GoToSpecificView pushes it, so
            // the top of the stack is still the page that opened this one. The value is null on an
            // empty stack.
            PagePrecedenteText = GetLast()?.ViewTitle;

            IsScanning = true;
            IsAnalyzing = true;
            // Analysis resumes when the user comes back here, for example from AjoutProfilView.
            GoingBackToViewEvent += (sender, e) => IsAnalyzing = true;
        }

        #endregion

        #region Properties

        public string PagePrecedenteText { get; }

        public bool IsScanning
        {
            get => _IsScanning;
            set
            {
                _IsScanning = value;
                RaisePropertyChanged("IsScanning");
            }
        }

        public bool IsAnalyzing
        {
            get => _IsAnalyzing;
            set
            {
                _IsAnalyzing = value;
                RaisePropertyChanged("IsAnalyzing");
            }
        }

        private ICommand _PagePrecedenteCommand;
        public ICommand PagePrecedenteCommand
        {
            get
            {
                // BackView does nothing and returns false when this is the only view on the stack.
                // The result is ignored here.
                _PagePrecedenteCommand = _PagePrecedenteCommand ?? new RelayCommand(param => BackView());
                return _PagePrecedenteCommand;
            }
        }

        private ICommand _ScanResultCommand;
        public ICommand ScanResultCommand
        {
            get
            {
                _ScanResultCommand = _ScanResultCommand ?? new RelayCommand(DoScanResultCommand);
                return _ScanResultCommand;
            }
        }

        // Le code lu donne le serveur, puis le formulaire de connexion ; un code illisible le dit et le scanner reprend.
        private void DoScanResultCommand(object param)
        {
            Result result = (Result)param;
            // Turned off immediately, before the main-thread work below is queued, so no second
            // result is analysed meanwhile.
            IsAnalyzing = false;

            // The parse, the alert and the navigation run on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                ServerInfo serverInfo = ServerInfo.Lire(result.Text);
                if (serverInfo == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Scanner", "Ce code n'est pas celui d'un serveur CocktailApp", "OK");
                    IsAnalyzing = true;
                    return;
                }
                // IsAnalyzing stays off while the next view is shown. It comes back on through
                // GoingBackToViewEvent.
                GoToSpecificView(new AjoutProfilView(serverInfo));
            });
        }

        #endregion
    }
}
