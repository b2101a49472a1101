/*
 * Carries one invoice record between the application's IFacture model and JSON, binding each C#
 * property to a fixed JSON key through Newtonsoft attributes. An instance is built in one of two
 * ways: empty, for the serializer to fill during deserialization, or from any IFacture through the
 * copy constructor, which reads each interface property once and stores the value. The object
 * holds delivery and billing addresses, order, delivery and invoice dates split into separate
 * integers, amounts grouped in five numbered VAT slots, and an attached file's name, extension and
 * content. No value is computed or checked here, and totals keep the values the source gave them.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.DataTransferObjects;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// OptIn means Newtonsoft reads and writes only members carrying JsonProperty, so a property
    /// added without the attribute is left out of the JSON and keeps its default when an object is
    /// deserialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FactureDTO
        : DTOBase
        , IFacture
    {
        /// <summary>
        /// The serializer calls this constructor and then sets properties from matching JSON keys.
        /// A key absent from the JSON leaves ints and decimals at 0 and leaves strings and the byte
        /// array at null.
        /// </summary>
        public FactureDTO() : base() { }

        /// <summary>
        /// Copies field by field from the source, which must not be null because the first property
        /// read would throw a NullReferenceException. ContenuFichier is not assigned here, so a
        /// copy starts with null file content, and the content must be set separately if it is
        /// needed. A property added to IFacture also has to be added to this list, or copies will
        /// carry its default value.
        /// </summary>
        public FactureDTO(IFacture facture)
        {
            this.Code = facture.Code;
            this.NumeroCommande = facture.NumeroCommande;
            this.NumeroFacture = facture.NumeroFacture;
            this.NumeroBL = facture.NumeroBL;
            this.CodeEntrepot = facture.CodeEntrepot;
            this.CodeClient = facture.CodeClient;
            this.RaisonSocialeLivraison = facture.RaisonSocialeLivraison;
            this.NomLivraison = facture.NomLivraison;
            this.EnseigneLivraison = facture.EnseigneLivraison;
            this.Adresse1Livraison = facture.Adresse1Livraison;
            this.Adresse2Livraison = facture.Adresse2Livraison;
            this.CodePostalLivraison = facture.CodePostalLivraison;
            this.VilleLivraison = facture.VilleLivraison;
            this.RaisonSocialeFacturation = facture.RaisonSocialeFacturation;
            this.NomFacturation = facture.NomFacturation;
            this.EnseigneFacturation = facture.EnseigneFacturation;
            this.Adresse1Facturation = facture.Adresse1Facturation;
            this.Adresse2Facturation = facture.Adresse2Facturation;
            this.CodePostalFacturation = facture.CodePostalFacturation;
            this.VilleFacturation = facture.VilleFacturation;
            this.TypeFacture = facture.TypeFacture;
            this.StatutVenteFacture = facture.StatutVenteFacture;
            this.ModeReglementTheorique = facture.ModeReglementTheorique;
            this.ModeReglementEffectif = facture.ModeReglementEffectif;
            // Each of the three dates is held as separate year, month and day integers rather than
            // a DateTime, so no calendar check happens. A month of 13 or a day of 0 is copied and
            // serialized as it is.
            this.AnneeCommande = facture.AnneeCommande;
            this.MoisCommande = facture.MoisCommande;
            this.JourCommande = facture.JourCommande;
            this.AnneeLivraison = facture.AnneeLivraison;
            this.MoisLivraison = facture.MoisLivraison;
            this.JourLivraison = facture.JourLivraison;
            this.AnneeFacture = facture.AnneeFacture;
            this.MoisFacture = facture.MoisFacture;
            this.JourFacture = facture.JourFacture;
            this.MontantMarchandiseBrut = facture.MontantMarchandiseBrut;
            this.MontantRemise = facture.MontantRemise;
            this.MontantVignetteSS = facture.MontantVignetteSS;
            this.MontantFraisFacturation = facture.MontantFraisFacturation;
            this.MontantFraisPort = facture.MontantFraisPort;
            this.MontantEscompte = facture.MontantEscompte;
            this.MontantAccises1 = facture.MontantAccises1;
            this.MontantAccises2 = facture.MontantAccises2;
            this.MontantAccises3 = facture.MontantAccises3;
            this.MontantAccises4 = facture.MontantAccises4;
            this.MontantAccises5 = facture.MontantAccises5;
            // Five parallel slots each pair a VAT rate with its base amount and its VAT amount.
            // The slot number is the only link between TauxTvaN, MontantHTN and MontantTvaN, so
            // the three must be kept aligned when one of them is changed.
            this.TauxTva1 = facture.TauxTva1;
            this.MontantHT1 = facture.MontantHT1;
            this.MontantTva1 = facture.MontantTva1;
            this.TauxTva2 = facture.TauxTva2;
            this.MontantHT2 = facture.MontantHT2;
            this.MontantTva2 = facture.MontantTva2;
            this.TauxTva3 = facture.TauxTva3;
            this.MontantHT3 = facture.MontantHT3;
            this.MontantTva3 = facture.MontantTva3;
            this.TauxTva4 = facture.TauxTva4;
            this.MontantHT4 = facture.MontantHT4;
            this.MontantTva4 = facture.MontantTva4;
            this.TauxTva5 = facture.TauxTva5;
            this.MontantHT5 = facture.MontantHT5;
            this.MontantTva5 = facture.MontantTva5;
            // MontantTva and MontantTTC are copied as given, not summed from the five slots, so
            // they stay unchanged if a slot is edited afterwards.
            this.MontantTva = facture.MontantTva;
            this.MontantTTC = facture.MontantTTC;
            this.MontantConsigne = facture.MontantConsigne;
            this.MontantDeconsigne = facture.MontantDeconsigne;
            this.MontantActualise = facture.MontantActualise;
            // These two timestamps are plain strings, copied and serialized without parsing, so
            // their format is whatever the source supplies.
            this.DateFacturation = facture.DateFacturation;
            this.DateActualisation = facture.DateActualisation;
            this.NomFichier = facture.NomFichier;
            this.ExtensionFichier = facture.ExtensionFichier;
        }

        /// <summary>
        /// The JSON keys differ from the property names. Renaming a property leaves the JSON
        /// unchanged, but changing a key string stops existing payloads from being read and written
        /// under the old name.
        /// </summary>
        [JsonProperty("idarcfac")]
        public int Code { get; set; }
        [JsonProperty("eccnumcde")]
        public int NumeroCommande { get; set; }
        [JsonProperty("facnum")]
        public int NumeroFacture { get; set; }
        [JsonProperty("eccnumbl")]
        public int NumeroBL { get; set; }
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("cliraisoc")]
        public string RaisonSocialeLivraison { get; set; }
        [JsonProperty("clinom")]
        public string NomLivraison { get; set; }
        [JsonProperty("cliens")]
        public string EnseigneLivraison { get; set; }
        [JsonProperty("cliadr1")]
        public string Adresse1Livraison { get; set; }
        [JsonProperty("cliadr2")]
        public string Adresse2Livraison { get; set; }
        [JsonProperty("clipos")]
        public string CodePostalLivraison { get; set; }
        [JsonProperty("clivil")]
        public string VilleLivraison { get; set; }
        [JsonProperty("afcraisoc")]
        public string RaisonSocialeFacturation { get; set; }
        [JsonProperty("afcnom")]
        public string NomFacturation { get; set; }
        [JsonProperty("afcens")]
        public string EnseigneFacturation { get; set; }
        [JsonProperty("afcadr1")]
        public string Adresse1Facturation { get; set; }
        [JsonProperty("afcadr2")]
        public string Adresse2Facturation { get; set; }
        [JsonProperty("afcpos")]
        public string CodePostalFacturation { get; set; }
        [JsonProperty("afcvil")]
        public string VilleFacturation { get; set; }
        /// <summary>
        /// TypeFacture and StatutVenteFacture are raw integer codes with no enum or range check.
        /// None of the int or decimal properties is nullable, so Newtonsoft throws on
        /// deserialization if the JSON holds null for any of them.
        /// </summary>
        [JsonProperty("cfacode")]
        public int TypeFacture { get; set; }
        [JsonProperty("svecode")]
        public int StatutVenteFacture { get; set; }
        [JsonProperty("eccregthe")]
        public string ModeReglementTheorique { get; set; }
        [JsonProperty("eccregeff")]
        public string ModeReglementEffectif { get; set; }
        [JsonProperty("eccaacde")]
        public int AnneeCommande { get; set; }
        [JsonProperty("eccmmcde")]
        public int MoisCommande { get; set; }
        [JsonProperty("eccjjcde")]
        public int JourCommande { get; set; }
        [JsonProperty("eccaaliv")]
        public int AnneeLivraison { get; set; }
        [JsonProperty("eccmmliv")]
        public int MoisLivraison { get; set; }
        [JsonProperty("eccjjliv")]
        public int JourLivraison { get; set; }
        [JsonProperty("eccaafac")]
        public int AnneeFacture { get; set; }
        [JsonProperty("eccmmfac")]
        public int MoisFacture { get; set; }
        [JsonProperty("eccjjfac")]
        public int JourFacture { get; set; }
        /// <summary>
        /// Money amounts use decimal, so values read from JSON numbers keep their exact decimal
        /// digits instead of being rounded to binary floating point.
        /// </summary>
        [JsonProperty("ecchtmarbr")]
        public decimal MontantMarchandiseBrut { get; set; }
        [JsonProperty("eccremfran")]
        public decimal MontantRemise { get; set; }
        [JsonProperty("eccmtvig")]
        public decimal MontantVignetteSS { get; set; }
        [JsonProperty("eccfrfac")]
        public decimal MontantFraisFacturation { get; set; }
        [JsonProperty("eccport")]
        public decimal MontantFraisPort { get; set; }
        [JsonProperty("eccmntescp")]
        public decimal MontantEscompte { get; set; }
        [JsonProperty("ecchtacc1")]
        public decimal MontantAccises1 { get; set; }
        [JsonProperty("ecchtacc2")]
        public decimal MontantAccises2 { get; set; }
        [JsonProperty("ecchtacc3")]
        public decimal MontantAccises3 { get; set; }
        [JsonProperty("ecchtacc4")]
        public decimal MontantAccises4 { get; set; }
        [JsonProperty("ecchtacc5")]
        public decimal MontantAccises5 { get; set; }
        [JsonProperty("tvatau1")]
        public decimal TauxTva1 { get; set; }
        [JsonProperty("ecchttot1")]
        public decimal MontantHT1 { get; set; }
        [JsonProperty("eccmttva1")]
        public decimal MontantTva1 { get; set; }
        [JsonProperty("tvatau2")]
        public decimal TauxTva2 { get; set; }
        [JsonProperty("ecchttot2")]
        public decimal MontantHT2 { get; set; }
        [JsonProperty("eccmttva2")]
        public decimal MontantTva2 { get; set; }
        [JsonProperty("tvatau3")]
        public decimal TauxTva3 { get; set; }
        [JsonProperty("ecchttot3")]
        public decimal MontantHT3 { get; set; }
        [JsonProperty("eccmttva3")]
        public decimal MontantTva3 { get; set; }
        [JsonProperty("tvatau4")]
        public decimal TauxTva4 { get; set; }
        [JsonProperty("ecchttot4")]
        public decimal MontantHT4 { get; set; }
        [JsonProperty("eccmttva4")]
        public decimal MontantTva4 { get; set; }
        [JsonProperty("tvatau5")]
        public decimal TauxTva5 { get; set; }
        [JsonProperty("ecchttot5")]
        public decimal MontantHT5 { get; set; }
        [JsonProperty("eccmttva5")]
        public decimal MontantTva5 { get; set; }
        [JsonProperty("eccmttva")]
        public decimal MontantTva { get; set; }
        [JsonProperty("eccmntttc")]
        public decimal MontantTTC { get; set; }
        [JsonProperty("ecccons")]
        public decimal MontantConsigne { get; set; }
        [JsonProperty("eccdecons")]
        public decimal MontantDeconsigne { get; set; }
        [JsonProperty("eccmntactu")]
        public decimal MontantActualise { get; set; }
        [JsonProperty("ecctmsfac")]
        public string DateFacturation { get; set; }
        [JsonProperty("ecctmsact")]
        public string DateActualisation { get; set; }
        [JsonProperty("filename")]
        public string NomFichier { get; set; }
        [JsonProperty("fileextension")]
        public string ExtensionFichier { get; set; }
        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string and reads it back from one, so the
        /// JSON text grows by about a third over the raw file size.
        /// </summary>
        [JsonProperty("filecontent")]
        public byte[] ContenuFichier { get; set; }
    }
}
