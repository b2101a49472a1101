using System;

namespace CocktailApp.Model.Exceptions
{
    // Réponse texte du service web à l'envoi d'une commande : "TYPE: message"
    // (ex. "INTEGRATION_NON_ACTIVE: l'intégration des commandes n'est pas active")
    public class CommandeIntegrationException : Exception
    {
        /// <summary>
        /// The full response text is kept as Message; Type is derived from it.
        /// </summary>
        public CommandeIntegrationException(string data)
            : base(data)
        {
            // Split always yields at least one element, so [0] never throws. Text without ':'
            // gives the whole trimmed text, and null gives an empty Type. Example:
            // "INTEGRATION_NON_ACTIVE: ..." gives "INTEGRATION_NON_ACTIVE".
            this.Type = (data ?? string.Empty).Split(':')[0].Trim();
        }

        public string Type { get; }
    }
}
