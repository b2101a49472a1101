/*
 * Maps one family grouping record to and from JSON, and even its key field is prefixed ("rfacode"
 * rather than the "code" used by several sibling DTOs). The copy constructor builds it from any
 * IRegroupementFamille.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RegroupementFamilleDTO
        : DTOBase
        , IRegroupementFamille
    {
        public RegroupementFamilleDTO() : base() { }

        public RegroupementFamilleDTO(IRegroupementFamille regroupementFamille)
        {
            this.Code = regroupementFamille.Code;
            this.Libelle = regroupementFamille.Libelle;
            this.ConditionsSpecifiquesClient = regroupementFamille.ConditionsSpecifiquesClient;
            this.AfficheFamilles = regroupementFamille.AfficheFamilles;
        }

        /// <summary>
        /// RemiseDTO and RemiseQuantitativeDTO use this same "rfacode" key for their
        /// CodeRegroupementFamille property.
        /// </summary>
        [JsonProperty("rfacode")]
        public int Code { get; set; }
        [JsonProperty("rfalibelle")]
        public string Libelle { get; set; }
        [JsonProperty("rfaconditionsspecifiquesclient")]
        public string ConditionsSpecifiquesClient { get; set; }
        [JsonProperty("rfaaffichefamilles")]
        public string AfficheFamilles { get; set; }
    }
}
