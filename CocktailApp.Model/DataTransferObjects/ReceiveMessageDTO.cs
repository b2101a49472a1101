using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    // Enveloppe des réponses du service web : noms de propriétés simples, lus de la même façon
    // par System.Text.Json (Refit) et par Newtonsoft.Json (ImageApiManager, FactureApiManager)
    public class ReceiveMessageDTO
        : DTOBase
        , IReceiveMessage
    {
        /// <summary>
        /// Parameterless constructor kept for deserialization. Unlike the other DTOs, there is no
        /// copy constructor.
        /// </summary>
        public ReceiveMessageDTO() : base() { }

        /// <summary>
        /// No JsonProperty attributes here, so each property name is the JSON key itself. Renaming
        /// a property changes what both serializers look for.
        /// </summary>
        public bool Erreur { get; set; }
        public int ErreurHTTP { get; set; }
        public string ErreurMessage { get; set; }
        public string Data { get; set; }
        public string DataType { get; set; }
        public string Checksum { get; set; }
    }
}
