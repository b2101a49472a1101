/*
 * Sets up the scanner control to read QR and Code 128 codes, with inverted-image checks and harder
 * decoding but no auto-rotation, then binds the view to a view model that gets this view's
 * Navigation.
 */
using CocktailApp.Common;
using CocktailApp.ViewModels;
using System.Collections.Generic;
using ZXing;
using ZXing.Common;
using ZXing.Mobile;
using ZXing.QrCode;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace CocktailApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanServerInfoView : CustomContentView
    {
        public ScanServerInfoView()
        {
            InitializeComponent();

            ScannerView.Options.AutoRotate = false;
            ScannerView.Options.TryInverted = true;
            ScannerView.Options.TryHarder = true;
            // The decoder tries only these two formats.
            ScannerView.Options.PossibleFormats = new List<BarcodeFormat>
            {
                BarcodeFormat.QR_CODE,
                BarcodeFormat.CODE_128
            };

            BindingContext = new ScanServerInfoViewModel(Navigation);
        }
    }
}
