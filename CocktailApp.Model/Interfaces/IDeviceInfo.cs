/*
 * Holds the device's operating system, its version, manufacturer and model as strings.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IDeviceInfo
    {
        string OS { get; set; }
        string OSVersion { get; set; }
        string Manufacturer { get; set; }
        string Model { get; set; }
    }
}
