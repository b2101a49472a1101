using System;

namespace CocktailApp.Model.Exceptions
{
    // Réponse texte du service web à l'envoi d'une commande : "TYPE: message"
    // (ex. "INTEGRATION_NON_ACTIVE: l'intégration des commandes n'est pas active")
    public class CommandeIntegrationException : Exception
    {
        public CommandeIntegrationException(string data)
            : base(LireMessage(data))
        {
            var index = (data ?? string.Empty).IndexOf(':');
            this.Type = index < 0 ? (data ?? string.Empty).Trim() : data.Substring(0, index).Trim();
        }

        public string Type { get; }

        private static string LireMessage(string data)
        {
            var index = (data ?? string.Empty).IndexOf(':');
            return index < 0 ? data : data.Substring(index + 1).Trim();
        }
    }
}
