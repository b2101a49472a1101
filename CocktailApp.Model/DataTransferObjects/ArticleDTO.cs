/*
 * Holds one catalogue article for JSON exchange: its designations, family codes, five packaging
 * units with their prices, tax code and rate, volume, colour, labels and duty amounts. The class
 * opts in to serialization, so each property is read or written only through its [JsonProperty]
 * key. Renaming a C# property leaves the JSON unchanged, but changing a key breaks the mapping.
 * The second constructor builds the object from any IArticle by copying each member in turn.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// OptIn also leaves out any property that has no [JsonProperty]; a new field needs the
    /// attribute before it appears in the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleDTO
        : DTOBase
        , IArticle
    {
        /// <summary>
        /// Newtonsoft.Json uses this parameterless constructor when it reads JSON, then sets each
        /// keyed property it finds.
        /// </summary>
        public ArticleDTO() : base() { }

        /// <summary>
        /// Copies 44 members of article in declaration order. A property added to both IArticle and
        /// this class must also be copied here; otherwise the copy keeps the type default, such as
        /// 0 or null.
        /// </summary>
        public ArticleDTO(IArticle article)
        {
            this.Code = article.Code;
            this.Designation = article.Designation;
            this.DesignationComplementaire = article.DesignationComplementaire;
            this.CodeRegroupementFamille = article.CodeRegroupementFamille;
            this.CodeFamille = article.CodeFamille;
            this.UniteConso = article.UniteConso;
            this.CdtUniteConso = article.CdtUniteConso;
            this.PrixEmballageUniteConso = article.PrixEmballageUniteConso;
            this.NombreEmballagePaletteUniteConso = article.NombreEmballagePaletteUniteConso;
            this.UniteVente = article.UniteVente;
            this.CdtUniteVente = article.CdtUniteVente;
            this.PrixEmballageUniteVente = article.PrixEmballageUniteVente;
            this.NombreEmballagePaletteUniteVente = article.NombreEmballagePaletteUniteVente;
            this.UnitePalette = article.UnitePalette;
            this.CdtUnitePalette = article.CdtUnitePalette;
            this.PrixEmballageUnitePalette = article.PrixEmballageUnitePalette;
            this.NombreEmballagePaletteUnitePalette = article.NombreEmballagePaletteUnitePalette;
            this.UniteDivers1 = article.UniteDivers1;
            this.CdtUniteDivers1 = article.CdtUniteDivers1;
            this.PrixEmballageUniteDivers1 = article.PrixEmballageUniteDivers1;
            this.NombreEmballagePaletteUniteDivers1 = article.NombreEmballagePaletteUniteDivers1;
            this.UniteDivers2 = article.UniteDivers2;
            this.CdtUniteDivers2 = article.CdtUniteDivers2;
            this.PrixEmballageUniteDivers2 = article.PrixEmballageUniteDivers2;
            this.NombreEmballagePaletteUniteDivers2 = article.NombreEmballagePaletteUniteDivers2;
            this.CodeTva = article.CodeTva;
            this.TauxTva = article.TauxTva;
            this.Contenance = article.Contenance;
            this.VolumeAlcool = article.VolumeAlcool;
            this.CodeCouleur = article.CodeCouleur;
            this.LibelleCouleur = article.LibelleCouleur;
            this.LibelleNatureAppellation = article.LibelleNatureAppellation;
            this.LibelleCategorie = article.LibelleCategorie;
            this.LibelleOrigine = article.LibelleOrigine;
            this.IdPlateforme = article.IdPlateforme;
            this.Statut = article.Statut;
            this.MontantDroitsInclus = article.MontantDroitsInclus;
            this.MontantDroitsExclus = article.MontantDroitsExclus;
            this.MontantVignetteSS = article.MontantVignetteSS;
            this.TypeRegie = article.TypeRegie;
            this.AnneeMillesime = article.AnneeMillesime;
            this.CodeRegroupementBoissons = article.CodeRegroupementBoissons;
            this.CodeFournisseur = article.CodeFournisseur;
            this.MotDirecteur = article.MotDirecteur;
        }

        /// <summary>
        /// ArticleClientDTO, ArticleFavoriDTO, ArticleSpecificationDTO and ArticleZoneDTO all store
        /// their CodeArticle under this same artcode key.
        /// </summary>
        [JsonProperty("artcode")]
        public int Code { get; set; }
        [JsonProperty("artdesignation")]
        public string Designation { get; set; }
        [JsonProperty("artdesignationcomplementaire")]
        public string DesignationComplementaire { get; set; }
        /// <summary>
        /// rfacode and famcode are also the keys of ArticleClientDTO's CodeRegroupementFamille and
        /// CodeFamille.
        /// </summary>
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        /// <summary>
        /// Conso, Vente, Palette, Divers1 and Divers2 each repeat the same four fields: a unit
        /// string, an int Cdt, a decimal PrixEmballage and a decimal NombreEmballagePalette. Each
        /// key is "art" followed by the field name and the unit name in lower case, e.g.
        /// artcdtuniteconso.
        /// </summary>
        [JsonProperty("artuniteconso")]
        public string UniteConso { get; set; }
        [JsonProperty("artcdtuniteconso")]
        public int CdtUniteConso { get; set; }
        /// <summary>
        /// These fields are decimal, not double, so an amount such as 0.1 is held exactly in base
        /// 10 and does not drift when added up.
        /// </summary>
        [JsonProperty("artprixemballageuniteconso")]
        public decimal PrixEmballageUniteConso { get; set; }
        [JsonProperty("artnombreemballagepaletteuniteconso")]
        public decimal NombreEmballagePaletteUniteConso { get; set; }
        [JsonProperty("artunitevente")]
        public string UniteVente { get; set; }
        [JsonProperty("artcdtunitevente")]
        public int CdtUniteVente { get; set; }
        [JsonProperty("artprixemballageunitevente")]
        public decimal PrixEmballageUniteVente { get; set; }
        [JsonProperty("artnombreemballagepaletteunitevente")]
        public decimal NombreEmballagePaletteUniteVente { get; set; }
        [JsonProperty("artunitepalette")]
        public string UnitePalette { get; set; }
        [JsonProperty("artcdtunitepalette")]
        public int CdtUnitePalette { get; set; }
        [JsonProperty("artprixemballageunitepalette")]
        public decimal PrixEmballageUnitePalette { get; set; }
        [JsonProperty("artnombreemballagepaletteunitepalette")]
        public decimal NombreEmballagePaletteUnitePalette { get; set; }
        [JsonProperty("artunitedivers1")]
        public string UniteDivers1 { get; set; }
        [JsonProperty("artcdtunitedivers1")]
        public int CdtUniteDivers1 { get; set; }
        [JsonProperty("artprixemballageunitedivers1")]
        public decimal PrixEmballageUniteDivers1 { get; set; }
        [JsonProperty("artnombreemballagepaletteunitedivers1")]
        public decimal NombreEmballagePaletteUniteDivers1 { get; set; }
        [JsonProperty("artunitedivers2")]
        public string UniteDivers2 { get; set; }
        [JsonProperty("artcdtunitedivers2")]
        public int CdtUniteDivers2 { get; set; }
        [JsonProperty("artprixemballageunitedivers2")]
        public decimal PrixEmballageUniteDivers2 { get; set; }
        [JsonProperty("artnombreemballagepaletteunitedivers2")]
        public decimal NombreEmballagePaletteUniteDivers2 { get; set; }
        /// <summary>
        /// Keys without the art prefix (rfacode, famcode, tvatau, coucode, rvicode, foucode) sit
        /// beside the art-prefixed ones; CodeTva is a string while its rate TauxTva is a decimal.
        /// </summary>
        [JsonProperty("artcodetva")]
        public string CodeTva { get; set; }
        [JsonProperty("tvatau")]
        public decimal TauxTva { get; set; }
        [JsonProperty("artcontenance")]
        public decimal Contenance { get; set; }
        [JsonProperty("artvolumealcool")]
        public decimal VolumeAlcool { get; set; }
        [JsonProperty("coucode")]
        public int CodeCouleur { get; set; }
        [JsonProperty("artlibellecouleur")]
        public string LibelleCouleur { get; set; }
        [JsonProperty("artlibellenatureappellation")]
        public string LibelleNatureAppellation { get; set; }
        [JsonProperty("artlibellecategorie")]
        public string LibelleCategorie { get; set; }
        [JsonProperty("artlibelleorigine")]
        public string LibelleOrigine { get; set; }
        /// <summary>
        /// This is the only long field here, so IdPlateforme values above the int range are read
        /// without overflow.
        /// </summary>
        [JsonProperty("artidplateforme")]
        public long IdPlateforme { get; set; }
        [JsonProperty("artstatut")]
        public string Statut { get; set; }
        /// <summary>
        /// MontantDroitsInclus, MontantDroitsExclus and MontantVignetteSS are stored side by side;
        /// this class does not compute any one of them from the others.
        /// </summary>
        [JsonProperty("artmontantdroitsinclus")]
        public decimal MontantDroitsInclus { get; set; }
        [JsonProperty("artmontantdroitsexclus")]
        public decimal MontantDroitsExclus { get; set; }
        [JsonProperty("artmontantvignettess")]
        public decimal MontantVignetteSS { get; set; }
        [JsonProperty("arttyperegie")]
        public string TypeRegie { get; set; }
        /// <summary>
        /// Like every int and decimal here, this type is not nullable: a JSON null for it makes
        /// Newtonsoft.Json throw, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("artanneemillesime")]
        public int AnneeMillesime { get; set; }
        /// <summary>
        /// rvicode and foucode match the keys of ArticleClientDTO's CodeRegroupementBoissons and
        /// CodeFournisseur.
        /// </summary>
        [JsonProperty("rvicode")]
        public int CodeRegroupementBoissons { get; set; }
        [JsonProperty("foucode")]
        public int CodeFournisseur { get; set; }
        [JsonProperty("artmotdirecteur")]
        public string MotDirecteur { get; set; }
    }
}
