using System.Linq;
using CocktailApp.Commons;
using CocktailApp.Services;
using SimpleInjector;

namespace CocktailApp.Droid.Services
{
    // The Android implementations of the platform services that the Forms app resolves.
    public static class DependencyInjection
    {
        // MainActivity calls this at each OnCreate: a service is registered once (the container takes no more after its first use).
        public static void Set()
        {
            Add<IFileUtility, FileUtility>();
            Add<IMinimizeService, MinimizeService>();
            Add<IDeviceService, DeviceService>();
            Add<IAlertService, AlertService>();
            Add<INotificationService, NotificationService>();
        }

        /// <summary>
        /// Checked by service type only, so an earlier registration is kept and a second Set does
        /// not replace it.
        /// </summary>
        static void Add<TService, TImplementation>() where TService : class where TImplementation : class, TService
        {
            var container = DependencyEnvironment.Container;
            if (!container.GetCurrentRegistrations().Any(r => r.ServiceType == typeof(TService)))
            {
                // Singleton: one instance per process, shared by every resolve.
                container.Register<TService, TImplementation>(Lifestyle.Singleton);
            }
        }
    }
}
