// Stands in for the company's CocktailApp web service (not the real one): its database.
// Reads the rows of each resource from <data>/<resource>.json (arrays in the DTOs' JSON names) and tracks
// changes: per row (key = the DTO's Code) the time it last changed, and a log of deleted rows. A file whose
// last-write time changed is re-read on the next request: new or changed rows get "now", rows gone from it
// are logged as deleted. Also reads and writes the plain JSON files (settings, users, orders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using CocktailApp.Model.DataTransferObjects;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CocktailApp.Stubs.Server
{
    public sealed class Row
    {
        public object Key;
        public object Dto;
        public string Json;
        public DateTime Changed;
    }

    public sealed class Table
    {
        public readonly string Name;
        public readonly Type Dto;
        readonly string file;
        readonly PropertyInfo code, client;
        DateTime stamp = DateTime.MinValue;
        long length = -2;
        public List<Row> Rows = new List<Row>();
        public readonly List<Row> Deleted = new List<Row>();

        public Table(string dir, string name, Type dto)
        {
            Name = name;
            Dto = dto;
            file = Path.Combine(dir, name + ".json");
            code = dto.GetProperty("Code");
            client = dto.GetProperty("CodeClient");
        }

        static string KeyText(object key) => Convert.ToString(key, CultureInfo.InvariantCulture);

        // Re-reads the file if it changed since the last read; rows that changed get the time 'now'.
        public void Refresh(DateTime now)
        {
            var info = new FileInfo(file);
            DateTime newStamp = info.Exists ? info.LastWriteTimeUtc : DateTime.MinValue;
            long newLength = info.Exists ? info.Length : -1;
            if (newStamp == stamp && newLength == length) return;

            var list = info.Exists
                ? (IList)JsonConvert.DeserializeObject(File.ReadAllText(file), typeof(List<>).MakeGenericType(Dto))
                : new ArrayList();
            var old = Rows.ToDictionary(r => KeyText(r.Key));
            var rows = new List<Row>();
            foreach (object dto in list ?? new ArrayList())
            {
                var key = code.GetValue(dto);
                string json = JsonConvert.SerializeObject(dto, Store.JsonSettings);
                if (old.Remove(KeyText(key), out var before) && before.Json == json)
                {
                    rows.Add(before);
                    continue;
                }
                rows.Add(new Row { Key = key, Dto = dto, Json = json, Changed = now });
                Deleted.RemoveAll(d => KeyText(d.Key) == KeyText(key));
            }
            foreach (var gone in old.Values)
            {
                gone.Changed = now;
                Deleted.Add(gone);
            }
            Rows = rows;
            stamp = newStamp;
            length = newLength;
        }

        // A user sees the clients he is authorised for, and rows of per-client tables for those clients
        // (CodeClient 0 = a row for every client).
        public bool Visible(Row row, ISet<int> clients)
        {
            if (Name == "client") return clients.Contains((int)row.Key);
            return client == null || (int)client.GetValue(row.Dto) == 0 || clients.Contains((int)client.GetValue(row.Dto));
        }
    }

    public sealed class Store
    {
        public static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        // Every list resource the app reads (route /api/<name>, file <name>.json, DTO <Name>DTO), plus the images.
        public static readonly string[] Resources =
        {
            "parametre", "societe", "entrepot", "theme", "regroupementfamille", "famille", "regroupementarticle",
            "listearticle", "listearticleligne", "unitearticle", "article", "articlezone", "articlespecification",
            "articlesuggere", "justificatifprixzero", "fraisport", "fraisfacturation", "tarif", "tarifarticle",
            "exceptiontarif", "prixspecial", "remise", "exceptionremise", "marche", "marchearticle", "promotion",
            "remisequantitative", "remisequantitativecumul", "miseenavant", "categorieprofessionnelle", "client",
            "articlefavori", "articleclient", "facture",
        };

        public readonly string Dir;
        readonly Dictionary<string, Table> tables = new Dictionary<string, Table>();

        public Store(string dir)
        {
            Dir = Path.GetFullPath(dir);
            if (!Directory.Exists(Dir)) throw new DirectoryNotFoundException("Data folder not found: " + Dir);
            var dtos = typeof(FamilleDTO).Assembly.GetTypes().Where(t => t.Name.EndsWith("DTO"))
                .ToDictionary(t => t.Name.ToLowerInvariant());
            DateTime start = DateTime.Now;
            foreach (var name in Resources.Append("image"))
            {
                var table = new Table(Dir, name, dtos[name + "dto"]);
                table.Refresh(start);
                tables[name] = table;
            }
        }

        public Table Get(string name)
        {
            var table = tables[name];
            table.Refresh(DateTime.Now);
            return table;
        }

        public string PathOf(string name) => Path.Combine(Dir, name);

        public JToken ReadJson(string name, JToken missing)
        {
            string path = PathOf(name);
            return File.Exists(path) ? JToken.Parse(File.ReadAllText(path)) : missing;
        }

        // One element per line, as the data files are written.
        public void WriteArray(string name, JArray rows)
        {
            var lines = rows.Select(r => r.ToString(Formatting.None));
            File.WriteAllText(PathOf(name), "[\n" + string.Join(",\n", lines) + (rows.Count > 0 ? "\n" : "") + "]\n");
        }

        public string Setting(string key, string otherwise) => (string)ReadJson("settings.json", new JObject())[key] ?? otherwise;
    }
}
