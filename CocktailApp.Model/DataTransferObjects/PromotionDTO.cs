/*
 * Maps an IPromotion record to and from JSON with Newtonsoft.Json, serializing only the
 * JsonProperty members. The constructor copies all twenty-nine values from any implementation.
 * Quantities are mostly decimals with unit strings beside them, and the validity period is held as
 * separate year, month and day ints.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class PromotionDTO
        : DTOBase
        , IPromotion
    {
        public PromotionDTO() : base() { }

        /// <summary>
        /// Values are copied one by one, with no validation. A null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public PromotionDTO(IPromotion promotion)
        {
            this.Code = promotion.Code;
            this.CodeEntrepot = promotion.CodeEntrepot;
            this.CodeArticle = promotion.CodeArticle;
            this.TypePromotion = promotion.TypePromotion;
            this.CodeClient = promotion.CodeClient;
            this.CodeCategorieProfessionnelle = promotion.CodeCategorieProfessionnelle;
            this.PrixPromo = promotion.PrixPromo;
            this.QuantiteDonnant = promotion.QuantiteDonnant;
            this.UniteDonnant = promotion.UniteDonnant;
            this.ConditionnementDonnant = promotion.ConditionnementDonnant;
            this.CodeArticleDonne = promotion.CodeArticleDonne;
            this.QuantiteDonnee = promotion.QuantiteDonnee;
            this.UniteDonnee = promotion.UniteDonnee;
            this.QuantiteEnPromo = promotion.QuantiteEnPromo;
            this.UniteEnPromo = promotion.UniteEnPromo;
            this.ConditionnementEnPromo = promotion.ConditionnementEnPromo;
            this.QuantiteVendue = promotion.QuantiteVendue;
            this.CodeTarif = promotion.CodeTarif;
            this.QuantiteDont = promotion.QuantiteDont;
            this.TypeMontant = promotion.TypeMontant;
            this.AnneeDebut = promotion.AnneeDebut;
            this.MoisDebut = promotion.MoisDebut;
            this.JourDebut = promotion.JourDebut;
            this.AnneeFin = promotion.AnneeFin;
            this.MoisFin = promotion.MoisFin;
            this.JourFin = promotion.JourFin;
            this.Libelle1 = promotion.Libelle1;
            this.Libelle2 = promotion.Libelle2;
            this.Libelle3 = promotion.Libelle3;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// entcode, artcode, clicode, cprcode and tarcode are unprefixed keys shared with other
        /// DTOs here. For example, EntrepotDTO writes its Code under entcode.
        /// </summary>
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        /// <summary>
        /// TypePromotion and TypeMontant are free strings, and nothing in this class restricts them
        /// to a set of values.
        /// </summary>
        [JsonProperty("protypepromotion")]
        public string TypePromotion { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
        [JsonProperty("proprixpromo")]
        public decimal PrixPromo { get; set; }
        /// <summary>
        /// QuantiteDonnant, QuantiteDonnee and QuantiteEnPromo each have a unit string beside them.
        /// Only Donnant and EnPromo also carry an int Conditionnement.
        /// </summary>
        [JsonProperty("proquantitedonnant")]
        public decimal QuantiteDonnant { get; set; }
        [JsonProperty("prounitedonnant")]
        public string UniteDonnant { get; set; }
        [JsonProperty("proconditionnementdonnant")]
        public int ConditionnementDonnant { get; set; }
        /// <summary>
        /// CodeArticleDonne is a second article code beside CodeArticle, kept under its own
        /// pro-prefixed key rather than artcode.
        /// </summary>
        [JsonProperty("procodearticledonne")]
        public int CodeArticleDonne { get; set; }
        [JsonProperty("proquantitedonnee")]
        public decimal QuantiteDonnee { get; set; }
        [JsonProperty("prounitedonnee")]
        public string UniteDonnee { get; set; }
        [JsonProperty("proquantiteenpromo")]
        public decimal QuantiteEnPromo { get; set; }
        [JsonProperty("prouniteenpromo")]
        public string UniteEnPromo { get; set; }
        [JsonProperty("proconditionnementenpromo")]
        public int ConditionnementEnPromo { get; set; }
        /// <summary>
        /// QuantiteVendue is a decimal with no unit field of its own.
        /// </summary>
        [JsonProperty("proquantitevendue")]
        public decimal QuantiteVendue { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        /// <summary>
        /// QuantiteDont is typed string, unlike the decimal quantities above.
        /// </summary>
        [JsonProperty("proquantitedont")]
        public string QuantiteDont { get; set; }
        [JsonProperty("protypemontant")]
        public string TypeMontant { get; set; }
        /// <summary>
        /// The period is six separate ints, with no check that they form valid dates or that the
        /// start comes before the end. A missing key leaves 0.
        /// </summary>
        [JsonProperty("proanneedebut")]
        public int AnneeDebut { get; set; }
        [JsonProperty("promoisdebut")]
        public int MoisDebut { get; set; }
        [JsonProperty("projourdebut")]
        public int JourDebut { get; set; }
        [JsonProperty("proanneefin")]
        public int AnneeFin { get; set; }
        [JsonProperty("promoisfin")]
        public int MoisFin { get; set; }
        [JsonProperty("projourfin")]
        public int JourFin { get; set; }
        /// <summary>
        /// The three labels are copied and serialized independently, and any of them may be null.
        /// </summary>
        [JsonProperty("prolibelle1")]
        public string Libelle1 { get; set; }
        [JsonProperty("prolibelle2")]
        public string Libelle2 { get; set; }
        [JsonProperty("prolibelle3")]
        public string Libelle3 { get; set; }
    }
}
