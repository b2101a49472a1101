using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Services;
using Xamarin.Forms.StandIn;
using Xunit;

namespace CocktailApp.Tests.App
{
    // The platform services the Android part registers, played by the test: files in a temp folder, toasts recorded.
    public sealed class TestPlatform : IFileUtility, IAlertService, IDeviceService, IMinimizeService, INotificationService
    {
        public static string Folder;
        public static readonly List<string> Toasts = new List<string>();

        public string GetPersonalFolder() => Folder;
        public string GetExternalFolder() => Folder;
        public string GetDirectorySeparator() => Path.DirectorySeparatorChar.ToString();
        public void CreateFolder(string path) => Directory.CreateDirectory(path);
        public void SaveFile(string path, byte[] data, bool overwrite) => File.WriteAllBytes(path, data);
        public byte[] GetFile(string path) => File.ReadAllBytes(path);
        public void OpenPDF(string path) { }
        public void DeleteFile(string path) => File.Delete(path);
        public void DeleteDirectory(string path) => Directory.Delete(path, true);
        public string GetFileName(string path) => Path.GetFileName(path);
        public void CopyFile(string source, string destination, bool overwrite) => File.Copy(source, destination, overwrite);
        public void ShortAlert(string message) { lock (Toasts) Toasts.Add(message); }
        public string OS => "Android";
        public string OSVersion => "10";
        public string Manufacturer => "Test";
        public string Model => "Phone";
        public void MinimizeApp() { }
        public void CreateNotification(int id, string title, string text, bool sound, bool vibrate, bool ongoing) { }
        public void CancelNotification(int id) { }
    }

    public sealed class AppFixture : IDisposable
    {
        public AppFixture()
        {
            var platform = new TestPlatform();
            DependencyEnvironment.Container.RegisterInstance<IFileUtility>(platform);
            DependencyEnvironment.Container.RegisterInstance<IAlertService>(platform);
            DependencyEnvironment.Container.RegisterInstance<IDeviceService>(platform);
            DependencyEnvironment.Container.RegisterInstance<IMinimizeService>(platform);
            DependencyEnvironment.Container.RegisterInstance<INotificationService>(platform);
            Host.Start();
        }

        public void Dispose() => Host.Stop();

        // A phone with an empty storage folder; with a profile, its database is created.
        public static string NewPhone(bool withProfile)
        {
            TestPlatform.Folder = Path.Combine(Path.GetTempPath(), "cocktail-app-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TestPlatform.Folder);
            AppEnvironment.Instance.Utilisateur = withProfile ? new UtilisateurEntity { Code = 1, Email = "test@example.com" } : null;
            if (withProfile)
                AppEnvironment.Instance.CreateProfileDatabase();
            return AppEnvironment.Instance.GetProfileDatabaseFile();
        }

        public static string WaitForScreen(string text)
        {
            var watch = Stopwatch.StartNew();
            string screen;
            do
            {
                Host.WaitForIdle(TimeSpan.FromSeconds(5));
                screen = Host.RenderScreen();
                if (screen.Contains(text))
                    return screen;
                Thread.Sleep(20);
            }
            while (watch.Elapsed < TimeSpan.FromSeconds(10));
            throw new Xunit.Sdk.XunitException($"'{text}' is not on the screen:\n{screen}");
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
