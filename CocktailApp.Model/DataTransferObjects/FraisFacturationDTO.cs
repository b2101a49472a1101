/*
 * Carries a billing-fee schedule between IFraisFacturation and JSON: a code, a label and five
 * numbered bands, each made of a start amount, an end amount and a fee. The copy constructor reads
 * every band from the interface, and the serializer fills the same properties from their JSON keys
 * through the empty constructor. No band lookup is done here, and choosing the fee for an invoice
 * amount is left to the code that uses these values.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.DataTransferObjects;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class FraisFacturationDTO
        : DTOBase
        , IFraisFacturation
    {
        public FraisFacturationDTO() : base() { }

        /// <summary>
        /// Copies the bands in slot order without checking them, so overlapping, reversed or empty
        /// bands are kept as received. The source must not be null.
        /// </summary>
        public FraisFacturationDTO(IFraisFacturation fraisFacturation)
        {
            this.Code = fraisFacturation.Code;
            this.Libelle = fraisFacturation.Libelle;
            this.MontantFactureDebut1 = fraisFacturation.MontantFactureDebut1;
            this.MontantFactureFin1 = fraisFacturation.MontantFactureFin1;
            this.MontantFrais1 = fraisFacturation.MontantFrais1;
            this.MontantFactureDebut2 = fraisFacturation.MontantFactureDebut2;
            this.MontantFactureFin2 = fraisFacturation.MontantFactureFin2;
            this.MontantFrais2 = fraisFacturation.MontantFrais2;
            this.MontantFactureDebut3 = fraisFacturation.MontantFactureDebut3;
            this.MontantFactureFin3 = fraisFacturation.MontantFactureFin3;
            this.MontantFrais3 = fraisFacturation.MontantFrais3;
            this.MontantFactureDebut4 = fraisFacturation.MontantFactureDebut4;
            this.MontantFactureFin4 = fraisFacturation.MontantFactureFin4;
            this.MontantFrais4 = fraisFacturation.MontantFrais4;
            this.MontantFactureDebut5 = fraisFacturation.MontantFactureDebut5;
            this.MontantFactureFin5 = fraisFacturation.MontantFactureFin5;
            this.MontantFrais5 = fraisFacturation.MontantFrais5;
        }

        [JsonProperty("ffacode")]
        public int Code { get; set; }
        [JsonProperty("ffalibe")]
        public string Libelle { get; set; }
        /// <summary>
        /// The band number is the only link between MontantFactureDebutN, MontantFactureFinN and
        /// MontantFraisN, so the three values of a band must be edited together. A band whose keys
        /// are absent from the JSON has all three values at 0.
        /// </summary>
        [JsonProperty("ffamtdeb1")]
        public decimal MontantFactureDebut1 { get; set; }
        [JsonProperty("ffamtfin1")]
        public decimal MontantFactureFin1 { get; set; }
        [JsonProperty("ffamt1")]
        public decimal MontantFrais1 { get; set; }
        [JsonProperty("ffamtdeb2")]
        public decimal MontantFactureDebut2 { get; set; }
        [JsonProperty("ffamtfin2")]
        public decimal MontantFactureFin2 { get; set; }
        [JsonProperty("ffamt2")]
        public decimal MontantFrais2 { get; set; }
        [JsonProperty("ffamtdeb3")]
        public decimal MontantFactureDebut3 { get; set; }
        [JsonProperty("ffamtfin3")]
        public decimal MontantFactureFin3 { get; set; }
        [JsonProperty("ffamt3")]
        public decimal MontantFrais3 { get; set; }
        [JsonProperty("ffamtdeb4")]
        public decimal MontantFactureDebut4 { get; set; }
        [JsonProperty("ffamtfin4")]
        public decimal MontantFactureFin4 { get; set; }
        [JsonProperty("ffamt4")]
        public decimal MontantFrais4 { get; set; }
        [JsonProperty("ffamtdeb5")]
        public decimal MontantFactureDebut5 { get; set; }
        [JsonProperty("ffamtfin5")]
        public decimal MontantFactureFin5 { get; set; }
        [JsonProperty("ffamt5")]
        public decimal MontantFrais5 { get; set; }
    }
}
