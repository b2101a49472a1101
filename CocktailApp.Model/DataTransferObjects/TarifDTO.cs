/*
 * Maps one tariff header to JSON keys prefixed "tar", including its own Code under "tarcode". It
 * can be built from any ITarif by copying its seven properties.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TarifDTO
        : DTOBase
        , ITarif
    {
        public TarifDTO() : base() { }

        public TarifDTO(ITarif tarif)
        {
            this.Code = tarif.Code;
            this.Libelle = tarif.Libelle;
            this.TarifOuvert = tarif.TarifOuvert;
            this.Arrondi = tarif.Arrondi;
            this.CodeFraisPort = tarif.CodeFraisPort;
            this.DroitsInclus = tarif.DroitsInclus;
            this.TarifHtTtc = tarif.TarifHtTtc;
        }

        [JsonProperty("tarcode")]
        public int Code { get; set; }
        [JsonProperty("tarlibelle")]
        public string Libelle { get; set; }
        /// <summary>
        /// TarifOuvert, Arrondi, DroitsInclus and TarifHtTtc are strings taken as received, and no
        /// set of allowed values is enforced here.
        /// </summary>
        [JsonProperty("tartarifouvert")]
        public string TarifOuvert { get; set; }
        [JsonProperty("tararrondi")]
        public string Arrondi { get; set; }
        [JsonProperty("tarcodefraisport")]
        public int CodeFraisPort { get; set; }
        [JsonProperty("tardroitsinclus")]
        public string DroitsInclus { get; set; }
        [JsonProperty("tartarifhtttc")]
        public string TarifHtTtc { get; set; }
    }
}
