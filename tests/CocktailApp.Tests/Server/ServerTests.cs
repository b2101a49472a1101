// Tests of stubs/Server (the stand-in for the company's web service, not the real one), driven through the
// app's own ApiManagers (006); each test starts the server on a free loopback port over a copy of its data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Stubs.Server;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace CocktailApp.Tests.Server
{
    public sealed class ServerTests : IAsyncLifetime
    {
        private readonly string _data = Path.Combine(Path.GetTempPath(), "cocktail-server-" + Guid.NewGuid().ToString("N"));
        private WebApplication _app;
        private Uri _serverInfo;

        public Task InitializeAsync()
        {
            foreach (var file in Directory.GetFiles(CocktailServer.DefaultDataDir(), "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(_data, Path.GetRelativePath(CocktailServer.DefaultDataDir(), file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            _app = CocktailServer.Start("http://127.0.0.1:0", _data);
            _serverInfo = new Uri(CocktailServer.ServerInfoCode(_app, _data));
            return Task.CompletedTask;
        }

        public async Task DisposeAsync()
        {
            await _app.DisposeAsync();
            Directory.Delete(_data, true);
        }

        // The web service as the app builds it from the scanned server-info code.
        private CocktailWebservice Webservice(string email = "rep@cocktail.test", string password = "secret", DelegatingHandler wire = null)
        {
            Assert.Equal("codesociete=SE&servername=COCKTAIL", _serverInfo.Query.TrimStart('?'));
            var ws = new CocktailWebservice(_serverInfo.Host, _serverInfo.Port.ToString(), _serverInfo.Scheme, _serverInfo.AbsolutePath, "SE", "tests", CancellationToken.None);
            if (wire != null)
            {
                wire.InnerHandler = new HttpClientHandler();
                var client = new HttpClient(wire) { BaseAddress = ws.HttpClient.BaseAddress };
                foreach (var header in ws.HttpClient.DefaultRequestHeaders) client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
                ws.HttpClient = client;
            }
            ws.SetAuthUser(email, password);
            ws.SetDateTimeNow(Now());
            return ws;
        }

        private static string Now() => DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff");

        [Fact]
        public async Task Famille_FullRead_ThenOnlyWhatChangedOrWasDeletedSinceTmsact()
        {
            var ws = Webservice();
            string tmsact = Now();
            var all = await FamilleApiManager.ReadAll(ws);
            Assert.Equal(7, all.Count);
            Assert.Contains(all, f => f.Code == 102 && f.Libelle == "BIERE EN BOUTEILLE");

            string file = Path.Combine(_data, "famille.json");
            var lines = File.ReadAllLines(file).Where(l => !l.Contains("\"famcode\":401"))
                .Select(l => l.Replace("\"BIERE EN BOUTEILLE\"", "\"BIERES EN BOUTEILLES\"")).ToArray();
            lines[lines.Length - 2] = lines[lines.Length - 2].TrimEnd(',');
            File.WriteAllLines(file, lines);

            ws.SetDateTimeNow(Now());
            var changed = await FamilleApiManager.ReadAll(ws, tmsact);
            Assert.Equal("BIERES EN BOUTEILLES", Assert.Single(changed).Libelle);
            Assert.Equal(401L, Assert.Single(await FamilleApiManager.ReadDeleted(ws, tmsact)));
            Assert.Empty(await FamilleApiManager.ReadDeleted(ws));
            Assert.Empty(await FamilleApiManager.ReadAll(ws, Now()));
        }

        [Theory]
        [InlineData("rep@cocktail.test", "wrong", 401)]
        [InlineData("ancien@cocktail.test", "secret", 418)]
        [InlineData("sanstarif@cocktail.test", "secret", 419)]
        public async Task Login_Refused(string email, string password, int code)
        {
            var e = await Assert.ThrowsAsync<CocktailWebserviceException>(() => AuthApiManager.Login(Webservice(email, password)));
            Assert.Equal(code, e.Code);
        }

        [Fact]
        public async Task Login_GivesAToken_ThatReadsTheUsersClients()
        {
            var ws = Webservice("bar@cocktail.test");
            var auth = await AuthApiManager.Login(ws);
            Assert.Equal(new[] { 1 }, auth.CodesClientsAutorises);
            ws.SetAuthToken(auth.Token);
            Assert.Equal(1, Assert.Single(await ClientApiManager.ReadAll(ws)).Code);
            Assert.All(await ArticleFavoriApiManager.ReadAll(ws), f => Assert.Equal(1, f.CodeClient));
        }

        [Fact]
        public async Task Commande_IsStoredOnce_AndAnsweredWithAnIntegrationCode()
        {
            var ws = Webservice();
            var commande = new CommandeDTO
            {
                Code = 12, CodeClient = 2, CodeEntrepot = 1, DateValidation = Now(),
                Lignes = new List<CommandeLigneDTO> { new CommandeLigneDTO { Code = 1, CodeCommande = 12, CodeLigne = 1, CodeArticle = 102001, Unite = "C", Quantite = 3 } },
            };
            var first = Assert.Single(await CommandeApiManager.SendAll(ws, new List<CommandeDTO> { commande }));
            Assert.Equal(12, first.Code);
            Assert.NotEqual(0, first.CodeIntegration);
            var again = Assert.Single(await CommandeApiManager.SendAll(ws, new List<CommandeDTO> { commande }));
            Assert.Equal(first.CodeIntegration, again.CodeIntegration);
            Assert.Single(Regex.Matches(File.ReadAllText(Path.Combine(_data, "commandes.json")), "\"utilisateur\""));

            commande.Code = 13;
            commande.Lignes[0].CodeArticle = 999999;
            var e = await Assert.ThrowsAsync<CocktailWebserviceException>(() => CommandeApiManager.SendAll(ws, new List<CommandeDTO> { commande }));
            Assert.Equal(400, e.Code);
        }

        [Fact]
        public async Task Checksum_AlteredOnTheWire_IsRejectedByTheClient()
        {
            var ws = Webservice(wire: new AlterChecksum());
            var e = await Assert.ThrowsAsync<CocktailWebserviceException>(() => FamilleApiManager.ReadAll(ws));
            Assert.StartsWith("Contrôle de données incorrect", e.Message);
        }

        // Changes the first hex digit of the envelope's Checksum in the server's answer.
        private sealed class AlterChecksum : DelegatingHandler
        {
            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var response = await base.SendAsync(request, cancellationToken);
                string body = await response.Content.ReadAsStringAsync(cancellationToken);
                body = Regex.Replace(body, "\"Checksum\":\"(.)", m => "\"Checksum\":\"" + (m.Groups[1].Value == "0" ? "1" : "0"));
                response.Content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                return response;
            }
        }
    }
}
