// Stands in for the company's CocktailApp web service (not the real one): the HTTP side.
// Serves under /api every endpoint the app calls, each answer wrapped in the envelope
// {Erreur, ErreurHTTP, ErreurMessage, Data, DataType, Checksum} (Checksum = SHA-256 hex of Data's UTF-8 bytes);
// checks the company (X-Soccode) and the user (Basic login or token) on every call; errors are HTTP >= 400
// with an envelope body.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CocktailApp.Model.DataTransferObjects;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CocktailApp.Stubs.Server
{
    public static class CocktailServer
    {
        // Starts the server on 'url' (e.g. http://127.0.0.1:5080, port 0 = any free port) serving 'dataDir'.
        public static WebApplication Start(string url, string dataDir)
        {
            var api = new Api(new Store(dataDir));
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            api.Map(app);
            app.Start();
            return app;
        }

        // The address the server listens on (the port resolved when 0 was asked).
        public static string BaseUrl(WebApplication app) => app.Urls.First().TrimEnd('/');

        // The server-info code the app scans: <protocol>://<host>:<port><uri>?codesociete=..&servername=..
        public static string ServerInfoCode(WebApplication app, string dataDir)
        {
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(dataDir, "settings.json")));
            return BaseUrl(app) + "/api?codesociete=" + Uri.EscapeDataString((string)settings["codesociete"] ?? "")
                + "&servername=" + Uri.EscapeDataString((string)settings["servername"] ?? "");
        }

        // The 'data' folder beside Server.csproj (found upwards from the running assembly).
        public static string DefaultDataDir()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                foreach (var project in new[] { dir.FullName, Path.Combine(dir.FullName, "stubs", "Server") })
                    if (File.Exists(Path.Combine(project, "Server.csproj"))) return Path.Combine(project, "data");
            }
            return Path.GetFullPath("data");
        }
    }

    sealed class Fail : Exception
    {
        public readonly int Status;
        public Fail(int status, string message) : base(message) { Status = status; }
    }

    sealed class User
    {
        public JObject Row;
        public string Email => (string)Row["email"];
        public HashSet<int> Clients => new HashSet<int>(Row["autcodesclientsautorises"]?.ToObject<int[]>() ?? new int[0]);
    }

    sealed class Api
    {
        const string TmsFormat = "yyyy-MM-dd-HH.mm.ss.ffffff";
        static readonly Dictionary<string, string> ImageTypes = new Dictionary<string, string>
        {
            ["societe"] = "SOCIETE", ["catext"] = "CATEXT", ["rfamille"] = "RFAMILLE", ["famille"] = "FAMILLE",
            ["rarticle"] = "RARTICLE", ["miseenavant"] = "WEBMEA", ["artspec"] = "ARTSPEC", ["article"] = "ARTICLE",
        };

        readonly Store store;
        readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        public Api(Store store) { this.store = store; }

        public void Map(WebApplication app)
        {
            foreach (var name in Store.Resources)
            {
                app.MapGet("/api/" + name, (HttpContext c) => Run(c, u => Json(Changed(store.Get(name), u, name == "parametre" ? null : Since(c)).Select(r => r.Dto))));
                if (name != "parametre" && name != "facture")
                    app.MapGet("/api/" + name + "/deleted", (HttpContext c) => Run(c, u => Json(Deleted(store.Get(name), u, Since(c)))));
            }
            app.MapGet("/api/image/deleted", (HttpContext c) => Run(c, u => Json(Deleted(store.Get("image"), u, Since(c)))));
            app.MapGet("/api/image/{type}/metadata", (HttpContext c, string type) => Run(c, u =>
                Json(Changed(store.Get("image"), u, Since(c)).Select(r => (ImageDTO)r.Dto).Where(i => OfType(i, type, false)))));
            app.MapGet("/api/image/{type}/blob/{ids}", (HttpContext c, string type, string ids) => Run(c, u =>
            {
                var codes = ids.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => int.TryParse(s, out int n) ? n : throw new Fail(400, "Code image invalide : " + s));
                return Json(codes.Select(code => ImageWithContent(code, type)).Where(i => i != null));
            }));
            app.MapGet("/api/image/{type}/{id:int}", (HttpContext c, string type, int id) => Run(c, u =>
                Json(ImageWithContent(id, type) ?? throw new Fail(404, "Image inconnue : " + id))));
            app.MapGet("/api/facture/lignes/{id:int}", (HttpContext c, int id) => Run(c, u =>
            {
                One(store.Get("facture"), u, id);
                var lignes = store.ReadJson("factureligne.json", new JArray()).ToObject<List<FactureLigneDTO>>();
                return Json(lignes.Where(l => l.CodeFacture == id));
            }));
            app.MapGet("/api/facture/blob/{id:int}", (HttpContext c, int id) => Run(c, u =>
            {
                var facture = JsonConvert.DeserializeObject<FactureDTO>(One(store.Get("facture"), u, id).Json);
                string pdf = store.PathOf(Path.Combine("factures", id + ".pdf"));
                if (!File.Exists(pdf)) throw new Fail(404, "Pas de PDF pour la facture " + id);
                facture.NomFichier = "FACTURE_" + facture.NumeroFacture;
                facture.ExtensionFichier = "pdf";
                facture.ContenuFichier = File.ReadAllBytes(pdf);
                return Json(facture);
            }));
            app.MapGet("/api/auth", (HttpContext c) => Run(c, Login, passwordOnly: true));
            app.MapPost("/api/utilisateur/changepassword", async (HttpContext c) =>
            {
                string body = await new StreamReader(c.Request.Body).ReadToEndAsync();
                return Run(c, u => ChangePassword(u, Body(body, "string")), passwordOnly: true);
            });
            app.MapPost("/api/commande/new", async (HttpContext c) =>
            {
                string body = await new StreamReader(c.Request.Body).ReadToEndAsync();
                return Run(c, u => PostCommandes(u, Body(body, "json")));
            });
            app.MapPost("/api/transfertligne", async (HttpContext c) =>
            {
                string body = await new StreamReader(c.Request.Body).ReadToEndAsync();
                return Run(c, u => PostTransfertLignes(u, Body(body, "json")));
            });
            app.MapFallback((HttpContext c) => Envelope(404, null, null, "Ressource inconnue : " + c.Request.Method + " " + c.Request.Path));
        }

        // ---- envelope ----

        static string Sha256Hex(string s) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(s ?? ""))).ToLowerInvariant();

        static IResult Envelope(int status, string data, string dataType, string error = null)
        {
            var message = new ReceiveMessageDTO
            {
                Erreur = error != null, ErreurHTTP = status, ErreurMessage = error ?? "",
                Data = data ?? "", DataType = dataType ?? "string", Checksum = Sha256Hex(data ?? ""),
            };
            return Results.Text(JsonConvert.SerializeObject(message), "application/json", Encoding.UTF8, status);
        }

        static IResult Json(object value) => Envelope(200, JsonConvert.SerializeObject(value, Store.JsonSettings), "json");
        static IResult Text(string value) => Envelope(200, value, "string");

        // Checks company and user, then runs the handler (one request at a time); Fail -> its status, other -> 500.
        IResult Run(HttpContext c, Func<User, IResult> handler, bool passwordOnly = false)
        {
            try
            {
                lock (store)
                {
                    string company = store.Setting("codesociete", "");
                    if (c.Request.Headers["X-Soccode"].ToString() != company)
                        throw new Fail(401, "Société inconnue : " + c.Request.Headers["X-Soccode"]);
                    return handler(Authenticate(c, passwordOnly));
                }
            }
            catch (Fail e) { return Envelope(e.Status, null, null, e.Message); }
            catch (Exception e) { return Envelope(500, null, null, e.GetType().Name + " : " + e.Message); }
        }

        User Authenticate(HttpContext c, bool passwordOnly)
        {
            var users = store.ReadJson("utilisateurs.json", new JArray()).Children<JObject>().ToList();
            if (c.Request.Headers["X-AuthType"].ToString().Equals("TOKEN", StringComparison.OrdinalIgnoreCase))
            {
                if (passwordOnly) throw new Fail(401, "Identification par mot de passe requise");
                string token = c.Request.Headers["X-Token"];
                var byToken = token != null && tokens.TryGetValue(token, out var mail)
                    ? users.FirstOrDefault(r => string.Equals((string)r["email"], mail, StringComparison.OrdinalIgnoreCase)) : null;
                return byToken != null ? new User { Row = byToken } : throw new Fail(401, "Jeton inconnu ou expiré");
            }
            string header = c.Request.Headers.Authorization;
            string[] pair = null;
            if (header != null && header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try { pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())).Split(':', 2); }
                catch (FormatException) { }
            }
            if (pair == null || pair.Length != 2) throw new Fail(401, "Identification requise");
            var row = users.FirstOrDefault(r => string.Equals((string)r["email"], pair[0], StringComparison.OrdinalIgnoreCase)
                                                && (string)r["password"] == pair[1]);
            return row != null ? new User { Row = row } : throw new Fail(401, "Identifiant ou mot de passe incorrect");
        }

        // ---- change tracking ----

        static DateTime? ParseTms(string s) =>
            DateTime.TryParseExact(s, TmsFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;

        // tmsact (client clock) moved onto the server clock with X-TmsNow; null = no tmsact (full read).
        static DateTime? Since(HttpContext c)
        {
            string tmsact = c.Request.Query["tmsact"];
            if (string.IsNullOrEmpty(tmsact)) return null;
            var since = ParseTms(tmsact) ?? throw new Fail(400, "tmsact invalide : " + tmsact);
            string clientNow = c.Request.Headers["X-TmsNow"];
            if (!string.IsNullOrEmpty(clientNow))
                since += DateTime.Now - (ParseTms(clientNow) ?? throw new Fail(400, "X-TmsNow invalide : " + clientNow));
            return since;
        }

        static IEnumerable<Row> Changed(Table t, User u, DateTime? since)
        {
            var clients = u.Clients;
            return t.Rows.Where(r => (since == null || r.Changed >= since) && t.Visible(r, clients)).ToList();
        }

        static IEnumerable<object> Deleted(Table t, User u, DateTime? since)
        {
            if (since == null) return new object[0];
            var clients = u.Clients;
            return t.Deleted.Where(r => r.Changed >= since && t.Visible(r, clients)).Select(r => r.Key).Distinct().ToList();
        }

        static Row One(Table t, User u, int id) =>
            t.Rows.FirstOrDefault(r => (int)r.Key == id && t.Visible(r, u.Clients)) ?? throw new Fail(404, t.Name + " inconnu : " + id);

        // ---- images ----

        static bool OfType(ImageDTO image, string routeType, bool allowAll)
        {
            if (allowAll && routeType.Equals("all", StringComparison.OrdinalIgnoreCase)) return true;
            return ImageTypes.TryGetValue(routeType.ToLowerInvariant(), out var type)
                ? string.Equals(image.Type, type, StringComparison.OrdinalIgnoreCase)
                : throw new Fail(400, "Type d'image inconnu : " + routeType);
        }

        ImageDTO ImageWithContent(int code, string routeType)
        {
            var row = store.Get("image").Rows.FirstOrDefault(r => (int)r.Key == code);
            if (row == null || !OfType((ImageDTO)row.Dto, routeType, true)) return null;
            var image = JsonConvert.DeserializeObject<ImageDTO>(row.Json);
            string file = store.PathOf(Path.Combine("images", code + "." + image.Extension));
            image.Contenu = File.ReadAllBytes(file);
            return image;
        }

        // ---- auth and posts ----

        IResult Login(User u)
        {
            var clients = store.Get("client").Rows.Select(r => (int)r.Key);
            if (!u.Clients.Overlaps(clients)) throw new Fail(418, "Aucun client n'est plus associé à l'utilisateur " + u.Email);
            if ((string)u.Row["autautorisationaffichagetarif"] == "N") throw new Fail(419, "Affichage des tarifs non autorisé pour " + u.Email);
            var auth = u.Row.ToObject<AuthDTO>();
            auth.Token = Guid.NewGuid().ToString("N");
            tokens[auth.Token] = u.Email;
            return Json(auth);
        }

        // The body of a POST: the envelope {data, dataType, checksum} (any case), checksum checked.
        static string Body(string body, string dataType)
        {
            SendMessageDTO message;
            try { message = JsonConvert.DeserializeObject<SendMessageDTO>(body); }
            catch (JsonException e) { throw new Fail(400, "Message illisible : " + e.Message); }
            if (message?.Data == null) throw new Fail(400, "Message sans données");
            if (!string.Equals(message.Checksum, Sha256Hex(message.Data), StringComparison.OrdinalIgnoreCase))
                throw new Fail(400, "Contrôle de données incorrect");
            if (!string.Equals(message.DataType, dataType, StringComparison.OrdinalIgnoreCase))
                throw new Fail(400, "Type de données attendu : " + dataType);
            return message.Data;
        }

        static T Parse<T>(string data)
        {
            try { return JsonConvert.DeserializeObject<T>(data); }
            catch (JsonException e) { throw new Fail(400, "Données illisibles : " + e.Message); }
        }

        IResult ChangePassword(User u, string newPassword)
        {
            if (string.IsNullOrWhiteSpace(newPassword)) throw new Fail(400, "Nouveau mot de passe vide");
            var users = (JArray)store.ReadJson("utilisateurs.json", new JArray());
            users.Children<JObject>().First(r => (string)r["email"] == u.Email)["password"] = newPassword;
            store.WriteArray("utilisateurs.json", users);
            return Text("success");
        }

        IResult PostCommandes(User u, string data)
        {
            var commandes = Parse<List<CommandeDTO>>(data);
            if (commandes == null || commandes.Count == 0) throw new Fail(400, "Aucune commande reçue");
            var clients = store.Get("client").Rows.Select(r => (int)r.Key).Where(u.Clients.Contains).ToHashSet();
            var articles = store.Get("article").Rows.Select(r => (int)r.Key).ToHashSet();
            foreach (var cde in commandes)
            {
                if (!clients.Contains(cde.CodeClient)) throw new Fail(400, $"Commande {cde.Code} : client {cde.CodeClient} inconnu");
                if (cde.Lignes == null || cde.Lignes.Count == 0) throw new Fail(400, $"Commande {cde.Code} : aucune ligne");
                var unknown = cde.Lignes.FirstOrDefault(l => !articles.Contains(l.CodeArticle));
                if (unknown != null) throw new Fail(400, $"Commande {cde.Code} : article {unknown.CodeArticle} inconnu");
            }

            bool integration = store.Setting("integration", "O") != "N";
            var stored = (JArray)store.ReadJson("commandes.json", new JArray());
            int next = Math.Max(100000, stored.Max(e => (int?)e["commande"]?["ecccodeintegration"]) ?? 0);
            var result = new List<CommandeIntegrationDTO>();
            string now = DateTime.Now.ToString(TmsFormat, CultureInfo.InvariantCulture);
            foreach (var cde in commandes)
            {
                var known = stored.FirstOrDefault(e => (string)e["utilisateur"] == u.Email && (int?)e["commande"]?["code"] == cde.Code);
                int code = (int?)known?["commande"]?["ecccodeintegration"] ?? 0;
                if (integration && code == 0) code = ++next;
                if (known == null)
                {
                    cde.CodeIntegration = code;
                    cde.DateTransfert = now;
                    known = new JObject { ["utilisateur"] = u.Email, ["recu"] = now, ["commande"] = JObject.FromObject(cde, JsonSerializer.Create(Store.JsonSettings)) };
                    stored.Add(known);
                }
                known["commande"]["ecccodeintegration"] = code;
                result.Add(new CommandeIntegrationDTO { Code = cde.Code, CodeOrigine = cde.Code, CodeIntegration = code });
            }
            store.WriteArray("commandes.json", stored);
            if (!integration) return Text("INTEGRATION_NON_ACTIVE: " + store.Setting("integrationmessage", "intégration des commandes non active"));
            return Json(new JObject { ["integrationsList"] = JArray.FromObject(result) });
        }

        IResult PostTransfertLignes(User u, string data)
        {
            var lignes = Parse<List<TransfertLigneDTO>>(data) ?? throw new Fail(400, "Aucune ligne reçue");
            string line = DateTime.Now.ToString(TmsFormat, CultureInfo.InvariantCulture) + "\t" + u.Email + "\t"
                + JsonConvert.SerializeObject(lignes, Store.JsonSettings) + "\n";
            File.AppendAllText(store.PathOf("transfertlignes.log"), line);
            return Text("success");
        }
    }
}
