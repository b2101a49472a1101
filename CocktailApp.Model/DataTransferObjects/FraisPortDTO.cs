/*
 * Carries an IFraisPort record between the program's model and JSON through Newtonsoft.Json. The
 * record holds a code, a label, a type, a future date kept as three separate ints (year, month,
 * day), and ten numbered tiers, each made of a minimum quantity, a maximum quantity and a port
 * amount. The copy constructor lifts the interface values into the DTO. The JsonProperty
 * attributes then decide the short JSON key each value is written and read under.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// With MemberSerialization.OptIn, Newtonsoft.Json serializes only members that carry
    /// JsonProperty, inherited ones included. A property added without that attribute stays out of
    /// the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FraisPortDTO : DTOBase, IFraisPort
    {
        /// <summary>
        /// Gives Newtonsoft.Json a public parameterless constructor to create the object before it
        /// fills the mapped properties. Any key absent from the incoming JSON leaves its property
        /// at the default: 0 for numbers, null for strings.
        /// </summary>
        public FraisPortDTO()
        { }

        /// <summary>
        /// Copies all thirty-six properties declared here in declaration order. A null argument
        /// throws NullReferenceException on the first read. Adding an eleventh tier means adding
        /// three properties and three matching lines here, or the new values are silently lost when
        /// copying.
        /// </summary>
        public FraisPortDTO(IFraisPort fraisPort)
        {
            Code = fraisPort.Code;
            Libelle = fraisPort.Libelle;
            TypeFraisPort = fraisPort.TypeFraisPort;
            AnneeFutur = fraisPort.AnneeFutur;
            MoisFutur = fraisPort.MoisFutur;
            JourFutur = fraisPort.JourFutur;
            QuantiteMinimumVigueur01 = fraisPort.QuantiteMinimumVigueur01;
            QuantiteMaximumVigueur01 = fraisPort.QuantiteMaximumVigueur01;
            MontantPortVigueur01 = fraisPort.MontantPortVigueur01;
            QuantiteMinimumVigueur02 = fraisPort.QuantiteMinimumVigueur02;
            QuantiteMaximumVigueur02 = fraisPort.QuantiteMaximumVigueur02;
            MontantPortVigueur02 = fraisPort.MontantPortVigueur02;
            QuantiteMinimumVigueur03 = fraisPort.QuantiteMinimumVigueur03;
            QuantiteMaximumVigueur03 = fraisPort.QuantiteMaximumVigueur03;
            MontantPortVigueur03 = fraisPort.MontantPortVigueur03;
            QuantiteMinimumVigueur04 = fraisPort.QuantiteMinimumVigueur04;
            QuantiteMaximumVigueur04 = fraisPort.QuantiteMaximumVigueur04;
            MontantPortVigueur04 = fraisPort.MontantPortVigueur04;
            QuantiteMinimumVigueur05 = fraisPort.QuantiteMinimumVigueur05;
            QuantiteMaximumVigueur05 = fraisPort.QuantiteMaximumVigueur05;
            MontantPortVigueur05 = fraisPort.MontantPortVigueur05;
            QuantiteMinimumVigueur06 = fraisPort.QuantiteMinimumVigueur06;
            QuantiteMaximumVigueur06 = fraisPort.QuantiteMaximumVigueur06;
            MontantPortVigueur06 = fraisPort.MontantPortVigueur06;
            QuantiteMinimumVigueur07 = fraisPort.QuantiteMinimumVigueur07;
            QuantiteMaximumVigueur07 = fraisPort.QuantiteMaximumVigueur07;
            MontantPortVigueur07 = fraisPort.MontantPortVigueur07;
            QuantiteMinimumVigueur08 = fraisPort.QuantiteMinimumVigueur08;
            QuantiteMaximumVigueur08 = fraisPort.QuantiteMaximumVigueur08;
            MontantPortVigueur08 = fraisPort.MontantPortVigueur08;
            QuantiteMinimumVigueur09 = fraisPort.QuantiteMinimumVigueur09;
            QuantiteMaximumVigueur09 = fraisPort.QuantiteMaximumVigueur09;
            MontantPortVigueur09 = fraisPort.MontantPortVigueur09;
            QuantiteMinimumVigueur10 = fraisPort.QuantiteMinimumVigueur10;
            QuantiteMaximumVigueur10 = fraisPort.QuantiteMaximumVigueur10;
            MontantPortVigueur10 = fraisPort.MontantPortVigueur10;
        }

        [JsonProperty("cfpcode")]
        public int Code { get; set; }

        [JsonProperty("cfplibel")]
        public string Libelle { get; set; }

        [JsonProperty("cfptype")]
        public string TypeFraisPort { get; set; }

        /// <summary>
        /// The future date is three plain ints, not a DateTime. Comparing two such dates means
        /// comparing year, then month, then day.
        /// </summary>
        [JsonProperty("cfpaaafu1")]
        public int AnneeFutur { get; set; }

        [JsonProperty("cfpmmafu1")]
        public int MoisFutur { get; set; }

        [JsonProperty("cfpjjafu1")]
        public int JourFutur { get; set; }

        /// <summary>
        /// Tier 01 of ten. Each tier's three keys share its two-digit suffix, so cfpminvi01,
        /// cfpmaxvi01 and cfpportv01 map to the three 01 properties, and cfpportv10 to
        /// MontantPortVigueur10. The decimals travel as JSON numbers.
        /// </summary>
        [JsonProperty("cfpminvi01")]
        public decimal QuantiteMinimumVigueur01 { get; set; }

        [JsonProperty("cfpmaxvi01")]
        public decimal QuantiteMaximumVigueur01 { get; set; }

        [JsonProperty("cfpportv01")]
        public decimal MontantPortVigueur01 { get; set; }

        [JsonProperty("cfpminvi02")]
        public decimal QuantiteMinimumVigueur02 { get; set; }

        [JsonProperty("cfpmaxvi02")]
        public decimal QuantiteMaximumVigueur02 { get; set; }

        [JsonProperty("cfpportv02")]
        public decimal MontantPortVigueur02 { get; set; }

        [JsonProperty("cfpminvi03")]
        public decimal QuantiteMinimumVigueur03 { get; set; }

        [JsonProperty("cfpmaxvi03")]
        public decimal QuantiteMaximumVigueur03 { get; set; }

        [JsonProperty("cfpportv03")]
        public decimal MontantPortVigueur03 { get; set; }

        [JsonProperty("cfpminvi04")]
        public decimal QuantiteMinimumVigueur04 { get; set; }

        [JsonProperty("cfpmaxvi04")]
        public decimal QuantiteMaximumVigueur04 { get; set; }

        [JsonProperty("cfpportv04")]
        public decimal MontantPortVigueur04 { get; set; }

        [JsonProperty("cfpminvi05")]
        public decimal QuantiteMinimumVigueur05 { get; set; }

        [JsonProperty("cfpmaxvi05")]
        public decimal QuantiteMaximumVigueur05 { get; set; }

        [JsonProperty("cfpportv05")]
        public decimal MontantPortVigueur05 { get; set; }

        [JsonProperty("cfpminvi06")]
        public decimal QuantiteMinimumVigueur06 { get; set; }

        [JsonProperty("cfpmaxvi06")]
        public decimal QuantiteMaximumVigueur06 { get; set; }

        [JsonProperty("cfpportv06")]
        public decimal MontantPortVigueur06 { get; set; }

        [JsonProperty("cfpminvi07")]
        public decimal QuantiteMinimumVigueur07 { get; set; }

        [JsonProperty("cfpmaxvi07")]
        public decimal QuantiteMaximumVigueur07 { get; set; }

        [JsonProperty("cfpportv07")]
        public decimal MontantPortVigueur07 { get; set; }

        [JsonProperty("cfpminvi08")]
        public decimal QuantiteMinimumVigueur08 { get; set; }

        [JsonProperty("cfpmaxvi08")]
        public decimal QuantiteMaximumVigueur08 { get; set; }

        [JsonProperty("cfpportv08")]
        public decimal MontantPortVigueur08 { get; set; }

        [JsonProperty("cfpminvi09")]
        public decimal QuantiteMinimumVigueur09 { get; set; }

        [JsonProperty("cfpmaxvi09")]
        public decimal QuantiteMaximumVigueur09 { get; set; }

        [JsonProperty("cfpportv09")]
        public decimal MontantPortVigueur09 { get; set; }

        [JsonProperty("cfpminvi10")]
        public decimal QuantiteMinimumVigueur10 { get; set; }

        [JsonProperty("cfpmaxvi10")]
        public decimal QuantiteMaximumVigueur10 { get; set; }

        [JsonProperty("cfpportv10")]
        public decimal MontantPortVigueur10 { get; set; }
    }
}
