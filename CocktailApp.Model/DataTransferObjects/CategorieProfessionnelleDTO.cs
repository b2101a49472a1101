/*
 * Holds one professional category: its code under cprcode, a Libelle, and a CodeFraisFacturation.
 * ClientDTO and ArticleSuggereDTO refer to a category through the same cprcode key.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CategorieProfessionnelleDTO
        : DTOBase
        , ICategorieProfessionnelle
    {
        public CategorieProfessionnelleDTO() : base() { }

        public CategorieProfessionnelleDTO(ICategorieProfessionnelle categorieProfessionnelle)
        {
            this.Code = categorieProfessionnelle.Code;
            this.Libelle = categorieProfessionnelle.Libelle;
            this.CodeFraisFacturation = categorieProfessionnelle.CodeFraisFacturation;
        }

        [JsonProperty("cprcode")]
        public int Code { get; set; }
        [JsonProperty("cprlibelle")]
        public string Libelle { get; set; }
        /// <summary>
        /// ClientDTO carries its own CodeFraisFacturation under the separate key
        /// clicodefraisfacturation.
        /// </summary>
        [JsonProperty("cprcodefraisfacturation")]
        public int CodeFraisFacturation { get; set; }
    }
}
