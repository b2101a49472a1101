/*
 * Carries one family record, made of a code, a label and a grouping code, between IFamille and
 * JSON, either built empty for the serializer or copied from a non-null IFamille.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.DataTransferObjects;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class FamilleDTO
        : DTOBase
        , IFamille
    {
        public FamilleDTO() : base() { }

        public FamilleDTO(IFamille famille)
        {
            this.Code = famille.Code;
            this.Libelle = famille.Libelle;
            this.CodeRgptFamille = famille.CodeRgptFamille;
        }

        [JsonProperty("famcode")]
        public int Code { get; set; }
        [JsonProperty("famlibe")]
        public string Libelle { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRgptFamille { get; set; }


    }
}
