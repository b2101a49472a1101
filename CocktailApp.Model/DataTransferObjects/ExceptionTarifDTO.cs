/*
 * Maps an IExceptionTarif record to and from JSON with Newtonsoft.Json, serializing only the
 * JsonProperty members. The copy constructor fills all seven int values from any implementation.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ExceptionTarifDTO
        : DTOBase
        , IExceptionTarif
    {
        public ExceptionTarifDTO() : base() { }

        public ExceptionTarifDTO(IExceptionTarif exceptionTarif)
        {
            this.Code = exceptionTarif.Code;
            this.CodeClient = exceptionTarif.CodeClient;
            this.CodeFamille = exceptionTarif.CodeFamille;
            this.CodeRegroupementFamille = exceptionTarif.CodeRegroupementFamille;
            this.CodeRegroupementBoissons = exceptionTarif.CodeRegroupementBoissons;
            this.CodeFournisseur = exceptionTarif.CodeFournisseur;
            this.CodeTarif = exceptionTarif.CodeTarif;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// ExceptionRemiseDTO also uses clicode, famcode and rfacode, and PromotionDTO writes its
        /// CodeTarif under the same tarcode key.
        /// </summary>
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        /// <summary>
        /// rvicode and foucode appear in no other DTO here. Like every int in this class, they read
        /// as 0 when the key is missing.
        /// </summary>
        [JsonProperty("rvicode")]
        public int CodeRegroupementBoissons { get; set; }
        [JsonProperty("foucode")]
        public int CodeFournisseur { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
    }
}
