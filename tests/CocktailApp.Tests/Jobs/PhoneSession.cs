// Shared by the phone tests: the company's server (stubs/Server) on a free loopback port with a temp copy of its data
// folder, and a phone (stubs/Device) on a temp storage folder, started through MainActivity as Android does.
using System;
using System.IO;
using System.Threading;
using CocktailApp.Commons;
using CocktailApp.Stubs.Device;
using CocktailApp.Stubs.Server;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CocktailApp.Tests.Jobs
{
    /// <summary>
    /// One per test: each has its own copy of the server's data and its own phone storage.
    /// </summary>
    public sealed class PhoneSession : IDisposable
    {
        /// <summary>
        /// Bounds each wait and the login.
        /// </summary>
        public static readonly TimeSpan Limit = TimeSpan.FromSeconds(30);
        readonly WebApplication server;

        public PhoneSession(string deepLink = null)
        {
            DataDir = CopyServerData();
            // Port 0 lets the system choose a free port, so sessions never collide.
            server = CocktailServer.Start("http://127.0.0.1:0", DataDir);
            // The code carries the port actually bound, so it is read after the start.
            ServerInfoCode = CocktailServer.ServerInfoCode(server, DataDir);

            // A new process: no profile open yet.
            AppEnvironment.Instance.Utilisateur = null;
            // A new folder per phone, so no profile carries over between tests.
            Phone = new Phone(Path.Combine(Path.GetTempPath(), "cocktail-phone-" + Guid.NewGuid().ToString("N")));
            Phone.Start(deepLink);
            Command("network on");
        }

        // A temp copy of the server's data folder.
        public static string CopyServerData()
        {
            var dataDir = Path.Combine(Path.GetTempPath(), "cocktail-server-" + Guid.NewGuid().ToString("N"));
            // Copies subfolders too, keeping relative paths. CreateDirectory comes first because
            // File.Copy creates no folder.
            foreach (var file in Directory.GetFiles(CocktailServer.DefaultDataDir(), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(dataDir, Path.GetRelativePath(CocktailServer.DefaultDataDir(), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return dataDir;
        }

        // The server's data folder (its JSON files can be read and edited while it runs).
        public string DataDir { get; }

        // The rows of one of its JSON files.
        public JArray Data(string file) => JArray.Parse(File.ReadAllText(Path.Combine(DataDir, file)));

        // The code the server prints at start, as the phone scans it.
        public string ServerInfoCode { get; }

        public Phone Phone { get; }

        public string Command(string line) => Phone.Command(line);

        // Waits for the text on the screen; fails with the screen when it does not come.
        public string WaitFor(string text)
        {
            // On failure the message carries the screen as it was.
            Assert.True(Phone.WaitFor(text, Limit), $"'{text}' is not on the screen:\n{Phone.Screen}");
            return Phone.Screen;
        }

        // Adds a profile as its user does, from the profile screen: scan the server's code, e-mail, password, connect;
        // returns once the profile is open after its first synchronisation.
        public string LogIn(string email = "rep@cocktail.test", string password = "secret")
        {
            Command("tap AJOUTER PROFIL");
            Command("scan " + ServerInfoCode);
            Command("type \"ADRESSE EMAIL\" " + email);
            Command("type \"MOT DE PASSE\" " + password);
            // The form stays until the sync has run; then the profile's first view replaces it.
            var end = DateTime.UtcNow + Limit;
            // Polled every 100 ms until the form leaves, up to Limit.
            while (Phone.Screen.Contains("AJOUTER PROFIL"))
            {
                Assert.True(DateTime.UtcNow < end, "The profile did not open:\n" + Phone.Screen);
                Thread.Sleep(100);
            }
            return Phone.Screen;
        }

        // The catalogue's tree, from the menu.
        public string OpenCatalogue()
        {
            Command("tap MENU");
            Command("tap CATALOGUE");
            return WaitFor("CATALOGUE PRODUITS");
        }

        // The company's server goes away (the phone's later calls fail).
        public void StopServer() => server.StopAsync().Wait();

        public void Dispose()
        {
            // The phone stops first, so it makes no further calls to the stopping server.
            Phone.Dispose();
            server.StopAsync().Wait();
            server.DisposeAsync().AsTask().Wait();
            // Leaves no profile open for the next test.
            AppEnvironment.Instance.Utilisateur = null;
        }
    }
}
