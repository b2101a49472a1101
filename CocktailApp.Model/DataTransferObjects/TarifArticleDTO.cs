/*
 * Carries one article price line for one tariff. It holds current and future HT and TTC sale
 * prices and a future date split into year, month and day, all mapped to "tra"-prefixed JSON keys
 * by Newtonsoft.Json, and can be copied from any ITarifArticle.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TarifArticleDTO
        : DTOBase
        , ITarifArticle
    {
        public TarifArticleDTO() : base() { }

        public TarifArticleDTO(ITarifArticle tarifArticle)
        {
            this.Code = tarifArticle.Code;
            this.CodeArticle = tarifArticle.CodeArticle;
            this.CodeTarif = tarifArticle.CodeTarif;
            this.AnneeFutur = tarifArticle.AnneeFutur;
            this.MoisFutur = tarifArticle.MoisFutur;
            this.JourFutur = tarifArticle.JourFutur;
            this.PrixVenteHTVigueur = tarifArticle.PrixVenteHTVigueur;
            this.PrixVenteTTCVigueur = tarifArticle.PrixVenteTTCVigueur;
            this.PrixVenteHTFutur = tarifArticle.PrixVenteHTFutur;
            this.PrixVenteTTCFutur = tarifArticle.PrixVenteTTCFutur;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// The article and tariff references use the shared "artcode" and "tarcode" keys, and
        /// "tarcode" is also the key TarifDTO maps to its own Code.
        /// </summary>
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        [JsonProperty("traanneefutur")]
        public int AnneeFutur { get; set; }
        [JsonProperty("tramoisfutur")]
        public int MoisFutur { get; set; }
        [JsonProperty("trajourfutur")]
        public int JourFutur { get; set; }
        /// <summary>
        /// The four prices are decimal and stored independently, and no tax rate links or
        /// recomputes the HT and TTC values here.
        /// </summary>
        [JsonProperty("traprixventehtvigueur")]
        public decimal PrixVenteHTVigueur { get; set; }
        [JsonProperty("traprixventettcvigueur")]
        public decimal PrixVenteTTCVigueur { get; set; }
        [JsonProperty("traprixventehtfutur")]
        public decimal PrixVenteHTFutur { get; set; }
        [JsonProperty("traprixventettcfutur")]
        public decimal PrixVenteTTCFutur { get; set; }
    }
}
