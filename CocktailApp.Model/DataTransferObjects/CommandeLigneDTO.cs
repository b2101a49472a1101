/*
 * Maps one ICommandeLigne to and from JSON with Newtonsoft.Json, serializing only the JsonProperty
 * members. CommandeDTO.Lignes is a list of this type, so the objects nested under a CommandeDTO's
 * lignes key are read through this class. The copy constructor takes all sixteen values from any
 * ICommandeLigne.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CommandeLigneDTO
        : DTOBase
        , ICommandeLigne
    {
        public CommandeLigneDTO() : base() { }

        /// <summary>
        /// Values are copied as they stand. PrixVenteHT and PrixVenteTTC are taken separately and
        /// are not derived from TauxTva, so the DTO keeps whatever combination the source holds. A
        /// null argument throws NullReferenceException.
        /// </summary>
        public CommandeLigneDTO(ICommandeLigne commandeLigne)
        {
            this.Code = commandeLigne.Code;
            this.CodeCommande = commandeLigne.CodeCommande;
            this.CodeLigne = commandeLigne.CodeLigne;
            this.CodeArticle = commandeLigne.CodeArticle;
            this.Unite = commandeLigne.Unite;
            this.Conditionnement = commandeLigne.Conditionnement;
            this.Quantite = commandeLigne.Quantite;
            this.TauxTva = commandeLigne.TauxTva;
            this.PrixVenteHT = commandeLigne.PrixVenteHT;
            this.PrixVenteTTC = commandeLigne.PrixVenteTTC;
            this.MontantDroitsInclus = commandeLigne.MontantDroitsInclus;
            this.MontantDroitsExclus = commandeLigne.MontantDroitsExclus;
            this.MontantVignetteSS = commandeLigne.MontantVignetteSS;
            this.MontantConsigne = commandeLigne.MontantConsigne;
            this.CodeJustificatifPrixZero = commandeLigne.CodeJustificatifPrixZero;
            this.IsLigneDonnee = commandeLigne.IsLigneDonnee;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("lcccodecommande")]
        public int CodeCommande { get; set; }
        [JsonProperty("lcccodeligne")]
        public int CodeLigne { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("lccunite")]
        public string Unite { get; set; }
        /// <summary>
        /// Conditionnement is an int, while Quantite is a decimal and can carry fractions.
        /// </summary>
        [JsonProperty("lccconditionnement")]
        public int Conditionnement { get; set; }
        [JsonProperty("lccquantite")]
        public decimal Quantite { get; set; }
        /// <summary>
        /// tvatau has no lcc prefix, unlike the other line-specific keys.
        /// </summary>
        [JsonProperty("tvatau")]
        public decimal TauxTva { get; set; }
        [JsonProperty("lccprixventeht")]
        public decimal PrixVenteHT { get; set; }
        [JsonProperty("lccprixventettc")]
        public decimal PrixVenteTTC { get; set; }
        [JsonProperty("lccmontantdroitsinclus")]
        public decimal MontantDroitsInclus { get; set; }
        [JsonProperty("lccmontantdroitsexclus")]
        public decimal MontantDroitsExclus { get; set; }
        [JsonProperty("lccmontantvignettess")]
        public decimal MontantVignetteSS { get; set; }
        [JsonProperty("lccmontantconsigne")]
        public decimal MontantConsigne { get; set; }
        /// <summary>
        /// CodeJustificatifPrixZero is a string, although the other codes are ints. If its key is
        /// absent it reads as null, and a missing lccislignedonnee reads as false.
        /// </summary>
        [JsonProperty("jpzcode")]
        public string CodeJustificatifPrixZero { get; set; }
        [JsonProperty("lccislignedonnee")]
        public bool IsLigneDonnee { get; set; }
    }
}
