/*
 * Reports the platform name and device facts read from Android's Build class.
 */
using Android.OS;
using CocktailApp.Services;

namespace CocktailApp.Droid.Services
{
    public class DeviceService : IDeviceService
    {
        public string OS => "Android";
        /// <summary>
        /// Release is the user-visible version string, not the numeric API level.
        /// </summary>
        public string OSVersion => Build.VERSION.Release;
        public string Manufacturer => Build.Manufacturer;
        public string Model => Build.Model;
    }
}
