/*
 * Maps an IJustificatifPrixZero record to and from JSON under opt-in serialization. The record has
 * an int Code, a separate string code and a label, plus ten string-valued settings whose JSON keys
 * all begin with jpz. The copy constructor copies all thirteen interface members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class JustificatifPrixZeroDTO : DTOBase, IJustificatifPrixZero
    {
        public JustificatifPrixZeroDTO()
        { }

        /// <summary>
        /// A null argument throws NullReferenceException at the first property read. The string
        /// members end up shared with the source, which is harmless because strings are immutable.
        /// </summary>
        public JustificatifPrixZeroDTO(IJustificatifPrixZero justificatifPrixZero)
        {
            Code = justificatifPrixZero.Code;
            CodeJustificatifPrixZero = justificatifPrixZero.CodeJustificatifPrixZero;
            Libelle = justificatifPrixZero.Libelle;
            MiseAJourStock = justificatifPrixZero.MiseAJourStock;
            MiseAJourStat = justificatifPrixZero.MiseAJourStat;
            ImpacteMarge = justificatifPrixZero.ImpacteMarge;
            ImpacteDroits = justificatifPrixZero.ImpacteDroits;
            ImpacteVignetteSS = justificatifPrixZero.ImpacteVignetteSS;
            ImpacteConsigne = justificatifPrixZero.ImpacteConsigne;
            ImpacteRemise = justificatifPrixZero.ImpacteRemise;
            Personnalisable = justificatifPrixZero.Personnalisable;
            AutoriseNomade = justificatifPrixZero.AutoriseNomade;
            DemandeMotdePasse = justificatifPrixZero.DemandeMotdePasse;
        }

        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Two identifiers exist side by side: the int Code under key code, and this string under
        /// jpzcode. ParametreDTO uses the same jpzcode key for CodeJPZPromotion.
        /// </summary>
        [JsonProperty("jpzcode")]
        public string CodeJustificatifPrixZero { get; set; }

        [JsonProperty("jpzlibe")]
        public string Libelle { get; set; }

        /// <summary>
        /// These ten settings are plain strings. Their values are not restricted here, so any text,
        /// null included, is accepted and serialized as given.
        /// </summary>
        [JsonProperty("jpzmajstoc")]
        public string MiseAJourStock { get; set; }

        [JsonProperty("jpzmajstat")]
        public string MiseAJourStat { get; set; }

        [JsonProperty("jpzimpmrg")]
        public string ImpacteMarge { get; set; }

        [JsonProperty("jpzimpdrt")]
        public string ImpacteDroits { get; set; }

        [JsonProperty("jpzimpss")]
        public string ImpacteVignetteSS { get; set; }

        [JsonProperty("jpzimpcon")]
        public string ImpacteConsigne { get; set; }

        [JsonProperty("jpzimprem")]
        public string ImpacteRemise { get; set; }

        [JsonProperty("jpzperso")]
        public string Personnalisable { get; set; }

        [JsonProperty("jpznomade")]
        public string AutoriseNomade { get; set; }

        [JsonProperty("jpzsaimp")]
        public string DemandeMotdePasse { get; set; }
    }
}
