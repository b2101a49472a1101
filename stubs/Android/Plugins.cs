// Stand-in for the Android-side entry points of Xamarin.Forms and its plug-ins (Xamarin.Forms.Platform.Android,
// Xamarin.Essentials, Rg.Plugins.Popup, ZXing.Net.Mobile, FFImageLoading, Xamarin.RangeSlider, Sharpnado), not the
// real libraries: the activity hands its Application to the Forms stand-in's host; the Init calls have nothing to set up.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms.StandIn;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            Host.LoadApplication(application);
        }

        // Back goes to the Forms page first; what the page does not handle goes to Android.
        public override void OnBackPressed()
        {
            if (!Host.Back())
            {
                base.OnBackPressed();
            }
        }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context, Bundle bundle)
        {
        }

        // True when a popup is shown (the caller closes it); otherwise back goes on to the handler.
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                return true;
            }
            backPressedHandler?.Invoke();
            return false;
        }
    }
}

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static void Init()
        {
        }
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}

namespace Xamarin.RangeSlider.Forms
{
    public class RangeSliderRenderer
    {
    }
}

namespace Sharpnado.Presentation.Forms.Droid
{
    public static class SharpnadoInitializer
    {
        public static void Initialize(bool enableInternalLogger)
        {
        }
    }
}
