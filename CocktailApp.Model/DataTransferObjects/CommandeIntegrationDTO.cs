/*
 * Moves an ICommandeIntegration record, three int values, between the interface and JSON.
 * Newtonsoft.Json serializes only the JsonProperty members, and the copy constructor fills them
 * from any implementation.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CommandeIntegrationDTO
        : DTOBase
        , ICommandeIntegration
    {
        /// <summary>
        /// A JSON key that is missing leaves its int at 0.
        /// </summary>
        public CommandeIntegrationDTO() : base() { }

        public CommandeIntegrationDTO(ICommandeIntegration commandeIntegration)
        {
            this.Code = commandeIntegration.Code;
            this.CodeOrigine = commandeIntegration.CodeOrigine;
            this.CodeIntegration = commandeIntegration.CodeIntegration;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("cincodeorigine")]
        public int CodeOrigine { get; set; }
        [JsonProperty("cincodeintegration")]
        public int CodeIntegration { get; set; }
    }
}
