/*
 * Serializes one favourite-article line for a client: the article code, a TypeFavori string, a
 * quantity with its unit, and the date of the last order. As with the other DTOs only keyed
 * properties travel: code, clicode, artcode and the afa-prefixed ones. The copy constructor takes
 * all seven members from any IArticleFavori.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleFavoriDTO
        : DTOBase
        , IArticleFavori
    {
        public ArticleFavoriDTO() : base() { }

        public ArticleFavoriDTO(IArticleFavori articleFavori)
        {
            this.Code = articleFavori.Code;
            this.CodeClient = articleFavori.CodeClient;
            this.TypeFavori = articleFavori.TypeFavori;
            this.CodeArticle = articleFavori.CodeArticle;
            this.Quantite = articleFavori.Quantite;
            this.Unite = articleFavori.Unite;
            this.DateDerniereCommande = articleFavori.DateDerniereCommande;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("afatypefavori")]
        public string TypeFavori { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        /// <summary>
        /// The quantity is decimal, so fractional quantities pass through unchanged.
        /// </summary>
        [JsonProperty("afaquantite")]
        public decimal Quantite { get; set; }
        [JsonProperty("afaunite")]
        public string Unite { get; set; }
        /// <summary>
        /// The date stays a string; nothing here parses it or checks its format.
        /// </summary>
        [JsonProperty("afadatedernierecommande")]
        public string DateDerniereCommande { get; set; }
    }
}
