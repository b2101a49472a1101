/*
 * Carries the IParametre settings record to and from JSON under opt-in serialization. It groups
 * string flags on what the sale price includes and three VAT pairs, each a string code plus a
 * decimal rate. It also holds a base tarif code, justificatif codes, special-price rule flags, TTC
 * rounding settings, a cols-per-colis count and three synchronisation ints. The copy constructor
 * copies all twenty-three members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ParametreDTO : DTOBase, IParametre
    {
        public ParametreDTO()
        { }

        /// <summary>
        /// Copies field by field in declaration order. A null argument throws
        /// NullReferenceException before any property is set.
        /// </summary>
        public ParametreDTO(IParametre parametre)
        {
            Code = parametre.Code;
            AccisesDansPrixVente = parametre.AccisesDansPrixVente;
            RegieDansPrixVente = parametre.RegieDansPrixVente;
            VinsDansPrixVente = parametre.VinsDansPrixVente;
            CodeTVAVignetteSS = parametre.CodeTVAVignetteSS;
            TauxTVAVignetteSS = parametre.TauxTVAVignetteSS;
            CodeTVAPort = parametre.CodeTVAPort;
            TauxTVAPort = parametre.TauxTVAPort;
            CodeTVAFacturation = parametre.CodeTVAFacturation;
            TauxTVAFacturation = parametre.TauxTVAFacturation;
            CodeTarifBase = parametre.CodeTarifBase;
            DroitsFacturesGratuites = parametre.DroitsFacturesGratuites;
            CodeJPZPromotion = parametre.CodeJPZPromotion;
            CodeJPZRemiseQuantitative = parametre.CodeJPZRemiseQuantitative;
            ApplicationRemisePrixSpecialChangementTarif = parametre.ApplicationRemisePrixSpecialChangementTarif;
            ApplicationTarifClientSiExceptionInexistant = parametre.ApplicationTarifClientSiExceptionInexistant;
            ApplicationPrixSpecialMajore = parametre.ApplicationPrixSpecialMajore;
            DecimalesArrondiTTC = parametre.DecimalesArrondiTTC;
            ArrondiTTC05 = parametre.ArrondiTTC05;
            NombreColsParColis = parametre.NombreColsParColis;
            IntervalleSynchronisation = parametre.IntervalleSynchronisation;
            DebutSynchronisation = parametre.DebutSynchronisation;
            FinSynchronisation = parametre.FinSynchronisation;
        }

        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// These settings are strings rather than bools; each value passes through unchanged, null
        /// included.
        /// </summary>
        [JsonProperty("accisepvte")]
        public string AccisesDansPrixVente { get; set; }

        [JsonProperty("regiepvte")]
        public string RegieDansPrixVente { get; set; }

        [JsonProperty("vinspvte")]
        public string VinsDansPrixVente { get; set; }

        [JsonProperty("tvacodev")]
        public string CodeTVAVignetteSS { get; set; }

        /// <summary>
        /// Each VAT setting is a pair keyed by a shared suffix letter: tvacode plus v, p or f holds
        /// the string code, and tvatau plus the same letter holds the decimal rate. For example,
        /// tvacodep and tvataup belong together.
        /// </summary>
        [JsonProperty("tvatauv")]
        public decimal TauxTVAVignetteSS { get; set; }

        [JsonProperty("tvacodep")]
        public string CodeTVAPort { get; set; }

        [JsonProperty("tvataup")]
        public decimal TauxTVAPort { get; set; }

        [JsonProperty("tvacodef")]
        public string CodeTVAFacturation { get; set; }

        [JsonProperty("tvatauf")]
        public decimal TauxTVAFacturation { get; set; }

        [JsonProperty("tarbase")]
        public int CodeTarifBase { get; set; }

        [JsonProperty("jpzdrfac")]
        public string DroitsFacturesGratuites { get; set; }

        /// <summary>
        /// The key jpzcode here holds CodeJPZPromotion, while JustificatifPrixZeroDTO uses the same
        /// key for CodeJustificatifPrixZero. They are separate JSON objects, so the names do not
        /// clash.
        /// </summary>
        [JsonProperty("jpzcode")]
        public string CodeJPZPromotion { get; set; }

        [JsonProperty("jpzrem")]
        public string CodeJPZRemiseQuantitative { get; set; }

        [JsonProperty("applirem")]
        public string ApplicationRemisePrixSpecialChangementTarif { get; set; }

        [JsonProperty("exctarcli")]
        public string ApplicationTarifClientSiExceptionInexistant { get; set; }

        [JsonProperty("appdpvmaj")]
        public string ApplicationPrixSpecialMajore { get; set; }

        /// <summary>
        /// The rounding settings are only carried here as an int and a string; this class applies
        /// no rounding.
        /// </summary>
        [JsonProperty("decarrttc")]
        public int DecimalesArrondiTTC { get; set; }

        [JsonProperty("arrondi05")]
        public string ArrondiTTC05 { get; set; }

        [JsonProperty("nbcols")]
        public int NombreColsParColis { get; set; }

        /// <summary>
        /// The three synchronisation values are plain ints with no unit or range stated in this
        /// code, and they default to 0 when missing from incoming JSON.
        /// </summary>
        [JsonProperty("syncinter")]
        public int IntervalleSynchronisation { get; set; }

        [JsonProperty("syncdebut")]
        public int DebutSynchronisation { get; set; }

        [JsonProperty("syncfin")]
        public int FinSynchronisation { get; set; }
    }
}
