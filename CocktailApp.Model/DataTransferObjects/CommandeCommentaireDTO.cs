/*
 * Carries one ICommandeCommentaire record between the interface and JSON. Newtonsoft.Json reads
 * and writes only the members tagged JsonProperty, under the lowercase keys given. The copy
 * constructor takes a snapshot of any ICommandeCommentaire implementation into this concrete type.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// With OptIn, a member without JsonProperty is never serialized, so a property added later
    /// without the attribute stays out of the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CommandeCommentaireDTO
        : DTOBase
        , ICommandeCommentaire
    {
        /// <summary>
        /// Newtonsoft.Json deserializes through this parameterless constructor. A key absent from
        /// the JSON leaves its property at the default: 0 for ints, null for strings.
        /// </summary>
        public CommandeCommentaireDTO() : base() { }

        /// <summary>
        /// Copies ten values one by one. A null argument throws NullReferenceException at the first
        /// read.
        /// </summary>
        public CommandeCommentaireDTO(ICommandeCommentaire commandeCommentaire)
        {
            this.Code = commandeCommentaire.Code;
            this.CodeCommande = commandeCommentaire.CodeCommande;
            this.Emplacement = commandeCommentaire.Emplacement;
            this.CodeLigne = commandeCommentaire.CodeLigne;
            this.ImpressionFacture = commandeCommentaire.ImpressionFacture;
            this.ImpressionBordereau = commandeCommentaire.ImpressionBordereau;
            this.ImpressionLivreur = commandeCommentaire.ImpressionLivreur;
            this.Texte1 = commandeCommentaire.Texte1;
            this.Texte2 = commandeCommentaire.Texte2;
            this.Texte3 = commandeCommentaire.Texte3;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("ccocodecommande")]
        public int CodeCommande { get; set; }
        [JsonProperty("ccoemplacement")]
        public string Emplacement { get; set; }
        [JsonProperty("ccocodeligne")]
        public int CodeLigne { get; set; }
        /// <summary>
        /// The three Impression values are strings, not bools, so whatever text the source holds is
        /// passed through unchanged.
        /// </summary>
        [JsonProperty("ccoimpressionfacture")]
        public string ImpressionFacture { get; set; }
        [JsonProperty("ccoimpressionbordereau")]
        public string ImpressionBordereau { get; set; }
        [JsonProperty("ccoimpressionlivreur")]
        public string ImpressionLivreur { get; set; }
        [JsonProperty("ccotexte1")]
        public string Texte1 { get; set; }
        [JsonProperty("ccotexte2")]
        public string Texte2 { get; set; }
        [JsonProperty("ccotexte3")]
        public string Texte3 { get; set; }
    }
}
