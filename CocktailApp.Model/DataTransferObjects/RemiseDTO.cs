/*
 * Holds one discount record for JSON exchange through Newtonsoft.Json. It has several reference
 * codes (client, article, family, family grouping, professional category, tariff), a current and a
 * future percentage and amount, and start, end and future dates each split into separate year,
 * month and day integers. The copy constructor takes any IRemise and copies each field by plain
 * assignment, so a property added to the interface must also be listed there or it keeps its
 * default in the copy.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RemiseDTO
        : DTOBase
        , IRemise
    {
        public RemiseDTO() : base() { }

        /// <summary>
        /// Passing null throws NullReferenceException on the first read, and no field is validated
        /// or converted.
        /// </summary>
        public RemiseDTO(IRemise remise)
        {
            this.Code = remise.Code;
            this.CodeClient = remise.CodeClient;
            this.TypeRemise = remise.TypeRemise;
            this.CodeArticle = remise.CodeArticle;
            this.CodeFamille = remise.CodeFamille;
            this.CodeRegroupementFamille = remise.CodeRegroupementFamille;
            this.CodeCategorieProfessionnelle = remise.CodeCategorieProfessionnelle;
            this.CodeTarif = remise.CodeTarif;
            this.PourcentageVigeur = remise.PourcentageVigeur;
            this.PourcentageFutur = remise.PourcentageFutur;
            this.MontantVigueur = remise.MontantVigueur;
            this.MontantFutur = remise.MontantFutur;
            this.AnneeFutur = remise.AnneeFutur;
            this.MoisFutur = remise.MoisFutur;
            this.JourFutur = remise.JourFutur;
            this.AnneeDebut = remise.AnneeDebut;
            this.MoisDebut = remise.MoisDebut;
            this.JourDebut = remise.JourDebut;
            this.AnneeFin = remise.AnneeFin;
            this.MoisFin = remise.MoisFin;
            this.JourFin = remise.JourFin;
        }

        /// <summary>
        /// Unlike the prefixed keys of some sibling DTOs, the record's own key here is the bare
        /// "code". The reference codes reuse keys such as "artcode", "clicode" and "tarcode" that
        /// other DTOs in this namespace also use.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("remtyperemise")]
        public string TypeRemise { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        [JsonProperty("rempourcentagevigeur")]
        public decimal PourcentageVigeur { get; set; }
        [JsonProperty("rempourcentagefutur")]
        public decimal PourcentageFutur { get; set; }
        [JsonProperty("remmontantvigueur")]
        public decimal MontantVigueur { get; set; }
        [JsonProperty("remmontantfutur")]
        public decimal MontantFutur { get; set; }
        /// <summary>
        /// A missing date part stays 0 because an int keeps its default when its key is absent. An
        /// explicit JSON null for any int or decimal property here makes Newtonsoft.Json throw,
        /// since these types are not nullable.
        /// </summary>
        [JsonProperty("remanneefutur")]
        public int AnneeFutur { get; set; }
        [JsonProperty("remmoisfutur")]
        public int MoisFutur { get; set; }
        [JsonProperty("remjourfutur")]
        public int JourFutur { get; set; }
        [JsonProperty("remanneedebut")]
        public int AnneeDebut { get; set; }
        [JsonProperty("remmoisdebut")]
        public int MoisDebut { get; set; }
        [JsonProperty("remjourdebut")]
        public int JourDebut { get; set; }
        [JsonProperty("remanneefin")]
        public int AnneeFin { get; set; }
        [JsonProperty("remmoisfin")]
        public int MoisFin { get; set; }
        [JsonProperty("remjourfin")]
        public int JourFin { get; set; }
    }
}
