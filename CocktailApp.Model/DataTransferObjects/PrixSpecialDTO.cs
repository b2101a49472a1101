/*
 * Maps an IPrixSpecial record to and from JSON with Newtonsoft.Json, serializing only the
 * JsonProperty members. The copy constructor fills all fourteen values from any implementation.
 * Each of the three dates is spread over separate year, month and day ints rather than held as one
 * date value.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PrixSpecialDTO
        : DTOBase
        , IPrixSpecial
    {
        public PrixSpecialDTO() : base() { }

        public PrixSpecialDTO(IPrixSpecial prixSpecial)
        {
            this.Code = prixSpecial.Code;
            this.CodeArticle = prixSpecial.CodeArticle;
            this.CodeClient = prixSpecial.CodeClient;
            this.AnneeFutur = prixSpecial.AnneeFutur;
            this.MoisFutur = prixSpecial.MoisFutur;
            this.JourFutur = prixSpecial.JourFutur;
            this.PrixVenteVigueur = prixSpecial.PrixVenteVigueur;
            this.PrixVenteFutur = prixSpecial.PrixVenteFutur;
            this.AnneeDebut = prixSpecial.AnneeDebut;
            this.MoisDebut = prixSpecial.MoisDebut;
            this.JourDebut = prixSpecial.JourDebut;
            this.AnneeFin = prixSpecial.AnneeFin;
            this.MoisFin = prixSpecial.MoisFin;
            this.JourFin = prixSpecial.JourFin;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        /// <summary>
        /// Nothing here checks that a year, month and day triple forms a real date. For example,
        /// month 2 with day 30 passes through unchanged, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("prsanneefutur")]
        public int AnneeFutur { get; set; }
        [JsonProperty("prsmoisfutur")]
        public int MoisFutur { get; set; }
        [JsonProperty("prsjourfutur")]
        public int JourFutur { get; set; }
        /// <summary>
        /// PrixVenteVigueur and PrixVenteFutur are separate decimals, and this class does not
        /// choose between them by date.
        /// </summary>
        [JsonProperty("prsprixventevigueur")]
        public decimal PrixVenteVigueur { get; set; }
        [JsonProperty("prsprixventefutur")]
        public decimal PrixVenteFutur { get; set; }
        /// <summary>
        /// The Debut and Fin triples are copied independently, with no check that the start falls
        /// before the end.
        /// </summary>
        [JsonProperty("prsanneedebut")]
        public int AnneeDebut { get; set; }
        [JsonProperty("prsmoisdebut")]
        public int MoisDebut { get; set; }
        [JsonProperty("prsjourdebut")]
        public int JourDebut { get; set; }
        [JsonProperty("prsanneefin")]
        public int AnneeFin { get; set; }
        [JsonProperty("prsmoisfin")]
        public int MoisFin { get; set; }
        [JsonProperty("prsjourfin")]
        public int JourFin { get; set; }
    }
}
