/*
 * Carries one invoice line between the IFactureLigne model and JSON, with each property bound to a
 * fixed JSON key and only those bound properties serialized. The serializer uses the empty
 * constructor and fills properties from the JSON. Application code can instead copy any
 * IFactureLigne through the second constructor, which reads every interface property once.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.DataTransferObjects;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class FactureLigneDTO
        : DTOBase
        , IFactureLigne
    {
        public FactureLigneDTO() : base() { }

        /// <summary>
        /// Needs a non-null source. Each value is copied as it is, so no check ties Quantite,
        /// PrixUnitaireHT, PrixUnitaireTTC and TauxTva together.
        /// </summary>
        public FactureLigneDTO(IFactureLigne factureLigne)
        {
            this.CodeFacture = factureLigne.CodeFacture;
            this.NumeroLigne = factureLigne.NumeroLigne;
            this.NumeroBL = factureLigne.NumeroBL;
            this.TypeLigne = factureLigne.TypeLigne;
            this.CodeArticle = factureLigne.CodeArticle;
            this.DesignationArticle = factureLigne.DesignationArticle;
            this.DesignationComplementaireArticle = factureLigne.DesignationComplementaireArticle;
            this.Unite = factureLigne.Unite;
            this.Conditionnement = factureLigne.Conditionnement;
            this.Quantite = factureLigne.Quantite;
            this.PrixUnitaireHT = factureLigne.PrixUnitaireHT;
            this.PrixUnitaireTTC = factureLigne.PrixUnitaireTTC;
            this.TauxTva = factureLigne.TauxTva;
            this.CodeEmballage = factureLigne.CodeEmballage;
            this.LibelleEmballage = factureLigne.LibelleEmballage;
            this.PrixEmballage = factureLigne.PrixEmballage;
            this.CodeJustificatifPrixZero = factureLigne.CodeJustificatifPrixZero;
            this.MontantDroits = factureLigne.MontantDroits;
            this.MontantVignetteSS = factureLigne.MontantVignetteSS;
        }

        /// <summary>
        /// Shares its JSON key with FactureDTO.Code, and NumeroBL shares its key with
        /// FactureDTO.NumeroBL, so line and invoice payloads use the same names for these values.
        /// </summary>
        [JsonProperty("idarcfac")]
        public int CodeFacture { get; set; }
        [JsonProperty("lccligne")]
        public int NumeroLigne { get; set; }
        [JsonProperty("eccnumbl")]
        public int NumeroBL { get; set; }
        [JsonProperty("lcctype")]
        public string TypeLigne { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("artdesi")]
        public string DesignationArticle { get; set; }
        [JsonProperty("desart")]
        public string DesignationComplementaireArticle { get; set; }
        [JsonProperty("lccunicde")]
        public string Unite { get; set; }
        [JsonProperty("lcccondcde")]
        public int Conditionnement { get; set; }
        [JsonProperty("lccqtecde")]
        public decimal Quantite { get; set; }
        [JsonProperty("lccpvecde")]
        public decimal PrixUnitaireHT { get; set; }
        [JsonProperty("lccpruttc")]
        public decimal PrixUnitaireTTC { get; set; }
        [JsonProperty("tvatau")]
        public decimal TauxTva { get; set; }
        [JsonProperty("embcode")]
        public int CodeEmballage { get; set; }
        [JsonProperty("emblibe")]
        public string LibelleEmballage { get; set; }
        [JsonProperty("embpvte")]
        public decimal PrixEmballage { get; set; }
        /// <summary>
        /// CodeJustificatifPrixZero is a string passed through untouched. Nothing here requires it
        /// to be set when a price is zero.
        /// </summary>
        [JsonProperty("jpzcode")]
        public string CodeJustificatifPrixZero { get; set; }
        [JsonProperty("lccdroits")]
        public decimal MontantDroits { get; set; }
        /// <summary>
        /// Has the same property name as FactureDTO.MontantVignetteSS but a different JSON key, so
        /// the two are not read from the same field name.
        /// </summary>
        [JsonProperty("lccvight")]
        public decimal MontantVignetteSS { get; set; }
    }
}
