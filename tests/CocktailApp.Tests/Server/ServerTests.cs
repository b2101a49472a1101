// Tests of stubs/Server (the stand-in for the company's web service, not the real one), driven through the
// app's own ApiManagers (CocktailApp.WebServiceAccess); each test starts the server on a free loopback port over a copy of its data folder.
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CocktailApp.Stubs.Server;
using CocktailApp.Tests.Jobs;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace CocktailApp.Tests.Server
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own server and data copy.
    /// </summary>
    public sealed class ServerTests : IAsyncLifetime
    {
        private readonly string _data = PhoneSession.CopyServerData();
        private WebApplication _app;
        private Uri _serverInfo;

        public Task InitializeAsync()
        {
            // Port 0 lets the system pick a free port; ServerInfoCode then holds the address
            // actually bound.
            _app = CocktailServer.Start("http://127.0.0.1:0", _data);
            _serverInfo = new Uri(CocktailServer.ServerInfoCode(_app, _data));
            return Task.CompletedTask;
        }

        public async Task DisposeAsync()
        {
            // The server is stopped before its data folder is deleted.
            await _app.DisposeAsync();
            Directory.Delete(_data, true);
        }

        // The web service as the app builds it from the scanned server-info code.
        private CocktailWebservice Webservice(DelegatingHandler wire)
        {
            var ws = new CocktailWebservice(_serverInfo.Host, _serverInfo.Port.ToString(), _serverInfo.Scheme, _serverInfo.AbsolutePath, "SE", "tests", CancellationToken.None);
            // The handler chain must be complete before the first request is sent.
            wire.InnerHandler = new HttpClientHandler();
            var client = new HttpClient(wire) { BaseAddress = ws.HttpClient.BaseAddress };
            // Base address and default headers are copied so requests look as the app sends them.
            foreach (var header in ws.HttpClient.DefaultRequestHeaders) client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
            ws.HttpClient = client;
            ws.SetAuthUser("rep@cocktail.test", "secret");
            ws.SetDateTimeNow(Now());
            return ws;
        }

        private static string Now() => DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff");

        [Fact]
        public async Task Checksum_AlteredOnTheWire_IsRejectedByTheClient()
        {
            var ws = Webservice(new AlterChecksum());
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
                // Any first digit other than "0" becomes "0" and "0" becomes "1", so the checksum
                // always differs; every match in the body is changed.
                body = Regex.Replace(body, "\"Checksum\":\"(.)", m => "\"Checksum\":\"" + (m.Groups[1].Value == "0" ? "1" : "0"));
                // The original content has already been read, so a new one is set.
                response.Content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
                return response;
            }
        }
    }
}
