using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Android.StandIn;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using Xamarin.Forms.StandIn;
using Xunit;

namespace CocktailApp.Tests.App
{
    public sealed class AppFixture : IDisposable
    {
        public AppFixture()
        {
            // The platform services of the Android part (004), as on the phone (stubs/Device).
            CocktailApp.Droid.Services.DependencyInjection.Set();
            Host.Start();
        }

        public void Dispose() => Host.Stop();

        // A phone with an empty storage folder; with a profile, its database is created.
        public static string NewPhone(bool withProfile)
        {
            Os.DataDir = Path.Combine(Path.GetTempPath(), "cocktail-app-" + Guid.NewGuid().ToString("N"));
            AppEnvironment.Instance.Utilisateur = withProfile ? new UtilisateurEntity { Code = 1, Email = "test@example.com" } : null;
            if (withProfile)
                AppEnvironment.Instance.CreateProfileDatabase();
            return AppEnvironment.Instance.GetProfileDatabaseFile();
        }

        // The app opens on the profiles; the other top views are in MainPage's menu.
        public static void OpenFromMenu(string entry)
        {
            WaitForScreen("[MENU]");
            Host.Tap("MENU");
            Host.Tap(entry);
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
