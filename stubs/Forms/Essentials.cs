// Stand-in for Xamarin.Essentials, not the real library: the network state the host sets (Internet by default),
// the screen-on flag and version tracking, as plain stored values.
namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess { get; internal set; } = NetworkAccess.Internet;
    }

    public static class DeviceDisplay
    {
        public static bool KeepScreenOn { get; set; }
    }

    public static class VersionTracking
    {
        public static void Track()
        {
        }
    }
}
