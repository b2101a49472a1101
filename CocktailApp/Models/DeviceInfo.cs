/*
 * Holds the operating system name and version, and the device's manufacturer and model.
 */
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Models
{
    public class DeviceInfo : IDeviceInfo
    {
        public string OS { get; set; }

        public string OSVersion { get; set; }

        public string Manufacturer { get; set; }

        public string Model { get; set; }
    }
}
