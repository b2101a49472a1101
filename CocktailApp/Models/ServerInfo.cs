/*
 * Holds server connection settings and builds them from a server code. Lire strips the app's link
 * prefix. It requires an absolute http or https URI with a non-empty codesociete query parameter
 * and splits that URI into host, port, path and parameters. Any other text gives null.
 */
using CocktailApp.Model.Interfaces;
using System;
using System.Collections.Specialized;
using System.Web;

namespace CocktailApp.Models
{
    public class ServerInfo : IServerInfo
    {
        public string ServerHost { get; set; }

        public string ServerPort { get; set; }

        public string ServerProtocol { get; set; }

        public string ServerUri { get; set; }

        public string CodeSociete { get; set; }

        public string ServerName { get; set; }

        // Code du serveur (QR code ou lien cocktailapp://) : <protocole>://<hôte>:<port><uri>?codesociete=..&servername=..
        // null si le texte n'en est pas un.
        public static ServerInfo Lire(string texte)
        {
            if (!Uri.TryCreate(texte?.Replace("cocktailapp://", ""), UriKind.Absolute, out Uri uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                return null;

            // Query values come back URL-decoded; a missing servername stays null.
            NameValueCollection parametres = HttpUtility.ParseQueryString(uri.Query);
            if (string.IsNullOrEmpty(parametres["codesociete"]))
                return null;

            return new ServerInfo()
            {
                ServerProtocol = uri.Scheme,
                ServerHost = uri.Host,
                ServerPort = uri.Port.ToString(),
                ServerUri = uri.AbsolutePath,
                CodeSociete = parametres["codesociete"],
                ServerName = parametres["servername"]
            };
        }
    }
}
