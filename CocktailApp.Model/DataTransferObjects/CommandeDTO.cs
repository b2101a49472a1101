/*
 * Maps one ICommande header and its many amount fields to and from JSON through Newtonsoft.Json.
 * It can also nest its Lignes, Commentaires and Dons as lists of the other DTOs in this folder.
 * The copy constructor takes the scalar values from any ICommande. The three lists exist only on
 * this DTO, so they are filled either by deserialization or by the caller. Only members tagged
 * JsonProperty are read or written, under the keys given, most of them with the ecc prefix.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// OptIn keeps any untagged member out of the JSON in both directions.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CommandeDTO
        : DTOBase
        , ICommande
    {
        /// <summary>
        /// Used by the deserializer. An empty JSON array under lignes, commentaires or dons gives
        /// an empty list. A missing key leaves that list null.
        /// </summary>
        public CommandeDTO() : base() { }

        /// <summary>
        /// Copies each scalar ICommande value one by one but never touches Lignes, Commentaires or
        /// Dons. A DTO built this way therefore has all three lists null until the caller assigns
        /// them. A null argument throws NullReferenceException at the first read.
        /// </summary>
        public CommandeDTO(ICommande commande)
        {
            this.Code = commande.Code;
            this.CodeClient = commande.CodeClient;
            this.CodeEntrepot = commande.CodeEntrepot;
            this.Statut = commande.Statut;
            this.TauxTva1 = commande.TauxTva1;
            this.TauxTva2 = commande.TauxTva2;
            this.TauxTva3 = commande.TauxTva3;
            this.TauxTva4 = commande.TauxTva4;
            this.TauxTva5 = commande.TauxTva5;
            this.MontantMarchandise1 = commande.MontantMarchandise1;
            this.MontantMarchandise2 = commande.MontantMarchandise2;
            this.MontantMarchandise3 = commande.MontantMarchandise3;
            this.MontantMarchandise4 = commande.MontantMarchandise4;
            this.MontantMarchandise5 = commande.MontantMarchandise5;
            // Each numbered slot and its unnumbered total are copied as separate values, and
            // nothing here sums slots 1 to 5. For example, a source with MontantMarchandise1 = 10,
            // MontantMarchandise2 = 5 and MontantMarchandise = 0 gives a DTO whose
            // MontantMarchandise is still 0.
            this.MontantMarchandise = commande.MontantMarchandise;
            this.MontantDroitsExclus1 = commande.MontantDroitsExclus1;
            this.MontantDroitsExclus2 = commande.MontantDroitsExclus2;
            this.MontantDroitsExclus3 = commande.MontantDroitsExclus3;
            this.MontantDroitsExclus4 = commande.MontantDroitsExclus4;
            this.MontantDroitsExclus5 = commande.MontantDroitsExclus5;
            this.MontantDroitsExclus = commande.MontantDroitsExclus;
            this.MontantVignetteSS = commande.MontantVignetteSS;
            this.MontantFraisFacturation = commande.MontantFraisFacturation;
            this.MontantFraisPort = commande.MontantFraisPort;
            this.MontantHT1 = commande.MontantHT1;
            this.MontantHT2 = commande.MontantHT2;
            this.MontantHT3 = commande.MontantHT3;
            this.MontantHT4 = commande.MontantHT4;
            this.MontantHT5 = commande.MontantHT5;
            this.MontantHT = commande.MontantHT;
            this.MontantTva1 = commande.MontantTva1;
            this.MontantTva2 = commande.MontantTva2;
            this.MontantTva3 = commande.MontantTva3;
            this.MontantTva4 = commande.MontantTva4;
            this.MontantTva5 = commande.MontantTva5;
            this.MontantTva = commande.MontantTva;
            this.MontantTTC1 = commande.MontantTTC1;
            this.MontantTTC2 = commande.MontantTTC2;
            this.MontantTTC3 = commande.MontantTTC3;
            this.MontantTTC4 = commande.MontantTTC4;
            this.MontantTTC5 = commande.MontantTTC5;
            this.MontantTTC = commande.MontantTTC;
            this.MontantConsigne = commande.MontantConsigne;
            this.MontantTotal = commande.MontantTotal;
            this.DateValidation = commande.DateValidation;
            this.DateTransfert = commande.DateTransfert;
            this.CodeIntegration = commande.CodeIntegration;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// clicode and entcode are unprefixed keys that other DTOs here also use. entcode is the
        /// key under which EntrepotDTO writes its own Code.
        /// </summary>
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        /// <summary>
        /// No converter attribute is set on this enum property, so its JSON form follows the
        /// serializer settings in use.
        /// </summary>
        [JsonProperty("eccstatut")]
        public CommandeStatutEnum Statut { get; set; }
        /// <summary>
        /// The rate group and each amount group run in slots 1 to 5, and the amount groups add an
        /// unnumbered value. All of them are plain decimals, with no check tying one slot to
        /// another or a total to its slots.
        /// </summary>
        [JsonProperty("ecctauxtva1")]
        public decimal TauxTva1 { get; set; }
        [JsonProperty("ecctauxtva2")]
        public decimal TauxTva2 { get; set; }
        [JsonProperty("ecctauxtva3")]
        public decimal TauxTva3 { get; set; }
        [JsonProperty("ecctauxtva4")]
        public decimal TauxTva4 { get; set; }
        [JsonProperty("ecctauxtva5")]
        public decimal TauxTva5 { get; set; }
        [JsonProperty("eccmontantmarchandise1")]
        public decimal MontantMarchandise1 { get; set; }
        [JsonProperty("eccmontantmarchandise2")]
        public decimal MontantMarchandise2 { get; set; }
        [JsonProperty("eccmontantmarchandise3")]
        public decimal MontantMarchandise3 { get; set; }
        [JsonProperty("eccmontantmarchandise4")]
        public decimal MontantMarchandise4 { get; set; }
        [JsonProperty("eccmontantmarchandise5")]
        public decimal MontantMarchandise5 { get; set; }
        [JsonProperty("eccmontantmarchandise")]
        public decimal MontantMarchandise { get; set; }
        [JsonProperty("eccmontantdroitsexclus1")]
        public decimal MontantDroitsExclus1 { get; set; }
        [JsonProperty("eccmontantdroitsexclus2")]
        public decimal MontantDroitsExclus2 { get; set; }
        [JsonProperty("eccmontantdroitsexclus3")]
        public decimal MontantDroitsExclus3 { get; set; }
        [JsonProperty("eccmontantdroitsexclus4")]
        public decimal MontantDroitsExclus4 { get; set; }
        [JsonProperty("eccmontantdroitsexclus5")]
        public decimal MontantDroitsExclus5 { get; set; }
        [JsonProperty("eccmontantdroitsexclus")]
        public decimal MontantDroitsExclus { get; set; }
        [JsonProperty("eccmontantvignettess")]
        public decimal MontantVignetteSS { get; set; }
        [JsonProperty("eccmontantfraisfacturation")]
        public decimal MontantFraisFacturation { get; set; }
        [JsonProperty("eccmontantfraisport")]
        public decimal MontantFraisPort { get; set; }
        [JsonProperty("eccmontantht1")]
        public decimal MontantHT1 { get; set; }
        [JsonProperty("eccmontantht2")]
        public decimal MontantHT2 { get; set; }
        [JsonProperty("eccmontantht3")]
        public decimal MontantHT3 { get; set; }
        [JsonProperty("eccmontantht4")]
        public decimal MontantHT4 { get; set; }
        [JsonProperty("eccmontantht5")]
        public decimal MontantHT5 { get; set; }
        [JsonProperty("eccmontantht")]
        public decimal MontantHT { get; set; }
        [JsonProperty("eccmontanttva1")]
        public decimal MontantTva1 { get; set; }
        [JsonProperty("eccmontanttva2")]
        public decimal MontantTva2 { get; set; }
        [JsonProperty("eccmontanttva3")]
        public decimal MontantTva3 { get; set; }
        [JsonProperty("eccmontanttva4")]
        public decimal MontantTva4 { get; set; }
        [JsonProperty("eccmontanttva5")]
        public decimal MontantTva5 { get; set; }
        [JsonProperty("eccmontanttva")]
        public decimal MontantTva { get; set; }
        [JsonProperty("eccmontantttc1")]
        public decimal MontantTTC1 { get; set; }
        [JsonProperty("eccmontantttc2")]
        public decimal MontantTTC2 { get; set; }
        [JsonProperty("eccmontantttc3")]
        public decimal MontantTTC3 { get; set; }
        [JsonProperty("eccmontantttc4")]
        public decimal MontantTTC4 { get; set; }
        [JsonProperty("eccmontantttc5")]
        public decimal MontantTTC5 { get; set; }
        [JsonProperty("eccmontantttc")]
        public decimal MontantTTC { get; set; }
        [JsonProperty("eccmontantconsigne")]
        public decimal MontantConsigne { get; set; }
        [JsonProperty("eccmontanttotal")]
        public decimal MontantTotal { get; set; }
        /// <summary>
        /// Both dates are held as strings, so this class enforces no date type or format.
        /// </summary>
        [JsonProperty("eccdatevalidation")]
        public string DateValidation { get; set; }
        [JsonProperty("eccdatetransfert")]
        public string DateTransfert { get; set; }
        /// <summary>
        /// The key is ecccodeintegration, which differs from the cincodeintegration key
        /// CommandeIntegrationDTO uses for its own CodeIntegration.
        /// </summary>
        [JsonProperty("ecccodeintegration")]
        public int CodeIntegration { get; set; }
        /// <summary>
        /// The element types are the concrete DTOs, so nested JSON objects are read straight into
        /// CommandeLigneDTO, CommandeCommentaireDTO and CommandeDonneDTO, each using its own keys.
        /// </summary>
        [JsonProperty("lignes")]
        public List<CommandeLigneDTO> Lignes { get; set; }
        [JsonProperty("commentaires")]
        public List<CommandeCommentaireDTO> Commentaires { get; set; }
        [JsonProperty("dons")]
        public List<CommandeDonneDTO> Dons { get; set; }
    }
}
