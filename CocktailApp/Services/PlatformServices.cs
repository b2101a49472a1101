/*
 * Declares the platform contracts that the shared code calls for short alerts, file and folder
 * access, PDF opening, app minimizing, device details and local notifications. They hold no state
 * of their own, so each call's behaviour depends entirely on the implementation registered for the
 * running platform. Paths and file names travel as plain strings.
 */
namespace CocktailApp.Services
{
    // Services de la plate-forme, implémentés par CocktailApp.Droid et enregistrés dans DependencyEnvironment.Container.

    public interface IAlertService
    {
        void ShortAlert(string message);
    }

    public interface IFileUtility
    {
        string GetPersonalFolder();
        string GetExternalFolder();
        string GetDirectorySeparator();
        void CreateFolder(string path);
        void SaveFile(string path, byte[] data, bool overwrite);
        byte[] GetFile(string path);
        void OpenPDF(string path);
        void DeleteFile(string path);
        void DeleteDirectory(string path);
        string GetFileName(string path);
        void CopyFile(string source, string destination, bool overwrite);
    }

    public interface IMinimizeService
    {
        void MinimizeApp();
    }

    public interface IDeviceService
    {
        string OS { get; }
        string OSVersion { get; }
        string Manufacturer { get; }
        string Model { get; }
    }

    public interface INotificationService
    {
        void CreateNotification(int id, string title, string text, bool sound, bool vibrate, bool ongoing);
        void CancelNotification(int id);
    }
}
