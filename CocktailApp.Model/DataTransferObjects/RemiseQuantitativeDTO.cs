/*
 * Describes one quantity-based discount rule exchanged as JSON through Newtonsoft.Json. Its fields
 * are reference codes (warehouse, client, tariff, category, article, family, supplier, groupings,
 * list), a current set and a future set of thresholds, amounts and given articles, three decimal
 * counters, dates split into year, month and day, and three labels. Most values in the current and
 * future sets are strings rather than numbers, so callers parse whatever they compute with. The
 * copy constructor reads every member of an IRemiseQuantitative and writes it unchanged.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// All 52 properties carry JsonProperty, so under OptIn each one round-trips, while a property
    /// added without the attribute would not.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RemiseQuantitativeDTO
        : DTOBase
        , IRemiseQuantitative
    {
        /// <summary>
        /// Newtonsoft.Json creates instances through this parameterless constructor and then sets
        /// properties by key, which is why it stays public next to the copy constructor.
        /// </summary>
        public RemiseQuantitativeDTO() : base() { }

        /// <summary>
        /// The argument must be non-null. Every field is copied by plain assignment, so string
        /// fields refer to the same string instances as the source.
        /// </summary>
        public RemiseQuantitativeDTO(IRemiseQuantitative remiseQuantitative)
        {
            this.Code = remiseQuantitative.Code;
            this.CodeEntrepot = remiseQuantitative.CodeEntrepot;
            this.TypeClient = remiseQuantitative.TypeClient;
            this.CodeClient = remiseQuantitative.CodeClient;
            this.CodeTarif = remiseQuantitative.CodeTarif;
            this.CodeCategorieProfessionnelle = remiseQuantitative.CodeCategorieProfessionnelle;
            this.TypeArticle = remiseQuantitative.TypeArticle;
            this.CodeArticle = remiseQuantitative.CodeArticle;
            this.CodeFamille = remiseQuantitative.CodeFamille;
            this.CodeRegroupementFamille = remiseQuantitative.CodeRegroupementFamille;
            this.CodeFournisseur = remiseQuantitative.CodeFournisseur;
            this.CodeRegroupementBoissons = remiseQuantitative.CodeRegroupementBoissons;
            this.CodeListeArticle = remiseQuantitative.CodeListeArticle;
            this.Unite = remiseQuantitative.Unite;
            this.Priorite = remiseQuantitative.Priorite;
            // The current block from QuantiteMinimumVigueur to TypeArticleDonneVigueur has ten
            // fields. It is mirrored by the ten Futur fields copied next, each with the same name
            // stem, and both blocks are copied independently.
            this.QuantiteMinimumVigueur = remiseQuantitative.QuantiteMinimumVigueur;
            this.UniteMinimumVigueur = remiseQuantitative.UniteMinimumVigueur;
            this.TypeMontantVigueur = remiseQuantitative.TypeMontantVigueur;
            this.MontantVigueur = remiseQuantitative.MontantVigueur;
            this.CodeArticleDonneVigueur = remiseQuantitative.CodeArticleDonneVigueur;
            this.QuantiteDonneeVigueur = remiseQuantitative.QuantiteDonneeVigueur;
            this.UniteDonneeVigueur = remiseQuantitative.UniteDonneeVigueur;
            this.DontVigueur = remiseQuantitative.DontVigueur;
            this.GroupeVigueur = remiseQuantitative.GroupeVigueur;
            this.TypeArticleDonneVigueur = remiseQuantitative.TypeArticleDonneVigueur;
            this.QuantiteMinimumFutur = remiseQuantitative.QuantiteMinimumFutur;
            this.UniteMinimumFutur = remiseQuantitative.UniteMinimumFutur;
            this.TypeMontantFutur = remiseQuantitative.TypeMontantFutur;
            this.MontantFutur = remiseQuantitative.MontantFutur;
            this.CodeArticleDonneFutur = remiseQuantitative.CodeArticleDonneFutur;
            this.QuantiteDonneeFutur = remiseQuantitative.QuantiteDonneeFutur;
            this.UniteDonneeFutur = remiseQuantitative.UniteDonneeFutur;
            this.DontFutur = remiseQuantitative.DontFutur;
            this.GroupeFutur = remiseQuantitative.GroupeFutur;
            this.TypeArticleDonneFutur = remiseQuantitative.TypeArticleDonneFutur;
            // The three fields after GratuiteCumulee are the only decimal values of the rule, and
            // everything above them in the value blocks is text.
            this.GratuiteCumulee = remiseQuantitative.GratuiteCumulee;
            this.QuantiteCumuleeAcquise = remiseQuantitative.QuantiteCumuleeAcquise;
            this.QuantiteLimite = remiseQuantitative.QuantiteLimite;
            this.QuantiteLimiteAcquise = remiseQuantitative.QuantiteLimiteAcquise;
            this.CodeJustificatifPrixZero = remiseQuantitative.CodeJustificatifPrixZero;
            // Dates arrive as nine separate ints (future, start, end). Assembling a DateTime is up
            // to the caller, and a zero part left by a missing key would make the DateTime
            // constructor throw ArgumentOutOfRangeException.
            this.AnneeFutur = remiseQuantitative.AnneeFutur;
            this.MoisFutur = remiseQuantitative.MoisFutur;
            this.JourFutur = remiseQuantitative.JourFutur;
            this.AnneeDebut = remiseQuantitative.AnneeDebut;
            this.MoisDebut = remiseQuantitative.MoisDebut;
            this.JourDebut = remiseQuantitative.JourDebut;
            this.AnneeFin = remiseQuantitative.AnneeFin;
            this.MoisFin = remiseQuantitative.MoisFin;
            this.JourFin = remiseQuantitative.JourFin;
            this.Libelle1 = remiseQuantitative.Libelle1;
            this.Libelle2 = remiseQuantitative.Libelle2;
            this.Libelle3 = remiseQuantitative.Libelle3;
        }

        /// <summary>
        /// Code uses the shared "code" key, while rule-specific fields carry the "rqt" prefix.
        /// References to other records use their own short keys such as "entcode", "foucode",
        /// "rvicode" and "lstcode".
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        [JsonProperty("rqttypeclient")]
        public string TypeClient { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
        [JsonProperty("rqttypearticle")]
        public string TypeArticle { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        [JsonProperty("foucode")]
        public int CodeFournisseur { get; set; }
        [JsonProperty("rvicode")]
        public int CodeRegroupementBoissons { get; set; }
        [JsonProperty("lstcode")]
        public int CodeListeArticle { get; set; }
        [JsonProperty("rqtunite")]
        public string Unite { get; set; }
        /// <summary>
        /// Priorite is an int read from "rqtpriorite", and nothing here orders or compares rules by
        /// it.
        /// </summary>
        [JsonProperty("rqtpriorite")]
        public int Priorite { get; set; }
        /// <summary>
        /// Threshold, amount and given-quantity values of both sets are strings. A JSON number sent
        /// for one of them is stored as its text by Newtonsoft.Json, and callers must parse that
        /// text before any calculation.
        /// </summary>
        [JsonProperty("rqtquantiteminimumvigueur")]
        public string QuantiteMinimumVigueur { get; set; }
        [JsonProperty("rqtuniteminimumvigueur")]
        public string UniteMinimumVigueur { get; set; }
        [JsonProperty("rqttypemontantvigueur")]
        public string TypeMontantVigueur { get; set; }
        [JsonProperty("rqtmontantvigueur")]
        public string MontantVigueur { get; set; }
        [JsonProperty("rqtcodearticledonnevigueur")]
        public string CodeArticleDonneVigueur { get; set; }
        [JsonProperty("rqtquantitedonneevigueur")]
        public string QuantiteDonneeVigueur { get; set; }
        [JsonProperty("rqtunitedonneevigueur")]
        public string UniteDonneeVigueur { get; set; }
        [JsonProperty("rqtdontvigueur")]
        public string DontVigueur { get; set; }
        [JsonProperty("rqtgroupevigueur")]
        public string GroupeVigueur { get; set; }
        [JsonProperty("rqttypearticledonnevigueur")]
        public string TypeArticleDonneVigueur { get; set; }
        [JsonProperty("rqtquantiteminimumfutur")]
        public string QuantiteMinimumFutur { get; set; }
        [JsonProperty("rqtuniteminimumfutur")]
        public string UniteMinimumFutur { get; set; }
        [JsonProperty("rqttypemontantfutur")]
        public string TypeMontantFutur { get; set; }
        [JsonProperty("rqtmontantfutur")]
        public string MontantFutur { get; set; }
        [JsonProperty("rqtcodearticledonnefutur")]
        public string CodeArticleDonneFutur { get; set; }
        [JsonProperty("rqtquantitedonneefutur")]
        public string QuantiteDonneeFutur { get; set; }
        [JsonProperty("rqtunitedonneefutur")]
        public string UniteDonneeFutur { get; set; }
        [JsonProperty("rqtdontfutur")]
        public string DontFutur { get; set; }
        [JsonProperty("rqtgroupefutur")]
        public string GroupeFutur { get; set; }
        [JsonProperty("rqttypearticledonnefutur")]
        public string TypeArticleDonneFutur { get; set; }
        [JsonProperty("rqtgratuitecumulee")]
        public string GratuiteCumulee { get; set; }
        /// <summary>
        /// Unlike the string-typed values above, these counters are decimal, so an absent key
        /// leaves 0 and a JSON null throws during deserialization.
        /// </summary>
        [JsonProperty("rqtquantitecumuleeacquise")]
        public decimal QuantiteCumuleeAcquise { get; set; }
        [JsonProperty("rqtquantitelimite")]
        public decimal QuantiteLimite { get; set; }
        [JsonProperty("rqtquantitelimiteacquise")]
        public decimal QuantiteLimiteAcquise { get; set; }
        /// <summary>
        /// CodeJustificatifPrixZero is a string under the "jpzcode" key, unlike the int codes used
        /// for the other references.
        /// </summary>
        [JsonProperty("jpzcode")]
        public string CodeJustificatifPrixZero { get; set; }
        [JsonProperty("rqtanneefutur")]
        public int AnneeFutur { get; set; }
        [JsonProperty("rqtmoisfutur")]
        public int MoisFutur { get; set; }
        [JsonProperty("rqtjourfutur")]
        public int JourFutur { get; set; }
        [JsonProperty("rqtanneedebut")]
        public int AnneeDebut { get; set; }
        [JsonProperty("rqtmoisdebut")]
        public int MoisDebut { get; set; }
        [JsonProperty("rqtjourdebut")]
        public int JourDebut { get; set; }
        [JsonProperty("rqtanneefin")]
        public int AnneeFin { get; set; }
        [JsonProperty("rqtmoisfin")]
        public int MoisFin { get; set; }
        [JsonProperty("rqtjourfin")]
        public int JourFin { get; set; }
        /// <summary>
        /// The three labels are separate fields, each copied and serialized on its own, with no
        /// list form.
        /// </summary>
        [JsonProperty("rqtlibelle1")]
        public string Libelle1 { get; set; }
        [JsonProperty("rqtlibelle2")]
        public string Libelle2 { get; set; }
        [JsonProperty("rqtlibelle3")]
        public string Libelle3 { get; set; }
    }
}
