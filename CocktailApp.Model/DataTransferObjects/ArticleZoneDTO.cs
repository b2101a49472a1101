/*
 * Links one CodeArticle and one CodeEntrepot to three zone strings (stockage, picking,
 * preparation), a label and a status. The copy constructor copies all eight members from any
 * IArticleZone. With OptIn serialization only the keyed properties are written.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleZoneDTO
        : DTOBase
        , IArticleZone
    {
        public ArticleZoneDTO() : base() { }

        public ArticleZoneDTO(IArticleZone articleZone)
        {
            this.Code = articleZone.Code;
            this.CodeEntrepot = articleZone.CodeEntrepot;
            this.CodeArticle = articleZone.CodeArticle;
            this.ZoneStockage = articleZone.ZoneStockage;
            this.ZonePicking = articleZone.ZonePicking;
            this.ZonePreparation = articleZone.ZonePreparation;
            this.Libelle = articleZone.Libelle;
            this.Statut = articleZone.Statut;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// entcode is the same key that ClientDTO uses for its CodeEntrepot.
        /// </summary>
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("azozonestockage")]
        public string ZoneStockage { get; set; }
        [JsonProperty("azozonepicking")]
        public string ZonePicking { get; set; }
        [JsonProperty("azozonepreparation")]
        public string ZonePreparation { get; set; }
        [JsonProperty("azolibelle")]
        public string Libelle { get; set; }
        /// <summary>
        /// Statut is free text; this class does not check its value.
        /// </summary>
        [JsonProperty("azostatut")]
        public string Statut { get; set; }
    }
}
