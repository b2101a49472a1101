/*
 * Maps an IMarcheArticle to and from JSON under opt-in serialization. It carries a row Code, a
 * marche code and an article code, then three dates (start, end, future), each split into year,
 * month and day ints. It ends with two decimal prices, one in force and one future. The copy
 * constructor copies all fourteen members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class MarcheArticleDTO : DTOBase, IMarcheArticle
    {
        public MarcheArticleDTO()
        { }

        public MarcheArticleDTO(IMarcheArticle marcheArticle)
        {
            Code = marcheArticle.Code;
            CodeMarche = marcheArticle.CodeMarche;
            CodeArticle = marcheArticle.CodeArticle;
            AnneeDebut = marcheArticle.AnneeDebut;
            MoisDebut = marcheArticle.MoisDebut;
            JourDebut = marcheArticle.JourDebut;
            AnneeFin = marcheArticle.AnneeFin;
            MoisFin = marcheArticle.MoisFin;
            JourFin = marcheArticle.JourFin;
            AnneeFutur = marcheArticle.AnneeFutur;
            MoisFutur = marcheArticle.MoisFutur;
            JourFutur = marcheArticle.JourFutur;
            PrixVenteVigueur = marcheArticle.PrixVenteVigueur;
            PrixVenteFutur = marcheArticle.PrixVenteFutur;
        }

        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Key marcode is also the key of MarcheDTO.Code.
        /// </summary>
        [JsonProperty("marcode")]
        public int CodeMarche { get; set; }

        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }

        /// <summary>
        /// Each date is three separate ints with no DateTime behind them, so ordering two dates
        /// means comparing year, then month, then day.
        /// </summary>
        [JsonProperty("maraad")]
        public int AnneeDebut { get; set; }

        [JsonProperty("marmmd")]
        public int MoisDebut { get; set; }

        [JsonProperty("marjjd")]
        public int JourDebut { get; set; }

        [JsonProperty("maraaf")]
        public int AnneeFin { get; set; }

        [JsonProperty("marmmf")]
        public int MoisFin { get; set; }

        [JsonProperty("marjjf")]
        public int JourFin { get; set; }

        [JsonProperty("maraafut")]
        public int AnneeFutur { get; set; }

        [JsonProperty("marmmfut")]
        public int MoisFutur { get; set; }

        [JsonProperty("marjjfut")]
        public int JourFutur { get; set; }

        /// <summary>
        /// The in-force and future prices are carried side by side; this class never swaps one for
        /// the other based on the future date.
        /// </summary>
        [JsonProperty("marpven")]
        public decimal PrixVenteVigueur { get; set; }

        [JsonProperty("marpvfut")]
        public decimal PrixVenteFutur { get; set; }
    }
}
