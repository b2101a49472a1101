using System;
using System.IO;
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
            // The platform services of CocktailApp.Droid, as on the phone (stubs/Device).
            CocktailApp.Droid.Services.DependencyInjection.Set();
            Host.Start();
        }

        public void Dispose() => Host.Stop();

        // A phone with an empty storage folder and a profile, whose database is created.
        public static string NewPhone()
        {
            Os.DataDir = Path.Combine(Path.GetTempPath(), "cocktail-app-" + Guid.NewGuid().ToString("N"));
            AppEnvironment.Instance.Utilisateur = new UtilisateurEntity { Code = 1, Email = "test@example.com" };
            AppEnvironment.Instance.CreateProfileDatabase();
            return AppEnvironment.Instance.GetProfileDatabaseFile();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
