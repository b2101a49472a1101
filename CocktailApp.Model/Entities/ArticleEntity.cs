/*
 * Maps one article to a row of the Article table for sqlite-net: each public property becomes a
 * column, Code is the primary key, and CodeRegroupementFamille and CodeFamille are indexed. The
 * copy constructor turns any IArticle into a row ready to insert. The parameterless constructor is
 * the one sqlite-net uses when it builds instances from query results.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Article")]
public class ArticleEntity : EntityBase, IArticle
{
    public ArticleEntity()
    {
    }

    /// <summary>
    /// Copies the 44 properties field by field with no conversion or validation. A property added
    /// to the class keeps its type default (0, false or null) in rows built from an IArticle unless
    /// a line is added here. A null argument throws NullReferenceException on the first read.
    /// </summary>
    public ArticleEntity(IArticle article)
    {
        Code = article.Code;
        Designation = article.Designation;
        DesignationComplementaire = article.DesignationComplementaire;
        CodeRegroupementFamille = article.CodeRegroupementFamille;
        CodeFamille = article.CodeFamille;
        UniteConso = article.UniteConso;
        CdtUniteConso = article.CdtUniteConso;
        PrixEmballageUniteConso = article.PrixEmballageUniteConso;
        NombreEmballagePaletteUniteConso = article.NombreEmballagePaletteUniteConso;
        UniteVente = article.UniteVente;
        CdtUniteVente = article.CdtUniteVente;
        PrixEmballageUniteVente = article.PrixEmballageUniteVente;
        NombreEmballagePaletteUniteVente = article.NombreEmballagePaletteUniteVente;
        UnitePalette = article.UnitePalette;
        CdtUnitePalette = article.CdtUnitePalette;
        PrixEmballageUnitePalette = article.PrixEmballageUnitePalette;
        NombreEmballagePaletteUnitePalette = article.NombreEmballagePaletteUnitePalette;
        UniteDivers1 = article.UniteDivers1;
        CdtUniteDivers1 = article.CdtUniteDivers1;
        PrixEmballageUniteDivers1 = article.PrixEmballageUniteDivers1;
        NombreEmballagePaletteUniteDivers1 = article.NombreEmballagePaletteUniteDivers1;
        UniteDivers2 = article.UniteDivers2;
        CdtUniteDivers2 = article.CdtUniteDivers2;
        PrixEmballageUniteDivers2 = article.PrixEmballageUniteDivers2;
        NombreEmballagePaletteUniteDivers2 = article.NombreEmballagePaletteUniteDivers2;
        CodeTva = article.CodeTva;
        TauxTva = article.TauxTva;
        Contenance = article.Contenance;
        VolumeAlcool = article.VolumeAlcool;
        CodeCouleur = article.CodeCouleur;
        LibelleCouleur = article.LibelleCouleur;
        LibelleNatureAppellation = article.LibelleNatureAppellation;
        LibelleCategorie = article.LibelleCategorie;
        LibelleOrigine = article.LibelleOrigine;
        IdPlateforme = article.IdPlateforme;
        Statut = article.Statut;
        MontantDroitsInclus = article.MontantDroitsInclus;
        MontantDroitsExclus = article.MontantDroitsExclus;
        MontantVignetteSS = article.MontantVignetteSS;
        TypeRegie = article.TypeRegie;
        AnneeMillesime = article.AnneeMillesime;
        CodeRegroupementBoissons = article.CodeRegroupementBoissons;
        CodeFournisseur = article.CodeFournisseur;
        MotDirecteur = article.MotDirecteur;
    }

    /// <summary>
    /// Code is the key, so a plain Insert of a second article with an existing Code fails with a
    /// constraint error; replacing a row needs insert-or-replace or a delete first.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    public string Designation { get; set; }
    public string DesignationComplementaire { get; set; }
    /// <summary>
    /// The two indexed columns let filters on CodeRegroupementFamille or CodeFamille use an index
    /// instead of scanning every article.
    /// </summary>
    [Indexed]
    public int CodeRegroupementFamille { get; set; }
    [Indexed]
    public int CodeFamille { get; set; }
    /// <summary>
    /// The same four-column group repeats for UniteConso, UniteVente, UnitePalette, UniteDivers1
    /// and UniteDivers2: the unit string, an int Cdt, a decimal PrixEmballage and a decimal
    /// NombreEmballagePalette. Lines in the same group share types, so a swapped assignment in the
    /// constructor would compile and silently store one unit's value under another.
    /// </summary>
    public string UniteConso { get; set; }
    public int CdtUniteConso { get; set; }
    public decimal PrixEmballageUniteConso { get; set; }
    public decimal NombreEmballagePaletteUniteConso { get; set; }
    public string UniteVente { get; set; }
    public int CdtUniteVente { get; set; }
    public decimal PrixEmballageUniteVente { get; set; }
    public decimal NombreEmballagePaletteUniteVente { get; set; }
    public string UnitePalette { get; set; }
    public int CdtUnitePalette { get; set; }
    public decimal PrixEmballageUnitePalette { get; set; }
    public decimal NombreEmballagePaletteUnitePalette { get; set; }
    public string UniteDivers1 { get; set; }
    public int CdtUniteDivers1 { get; set; }
    public decimal PrixEmballageUniteDivers1 { get; set; }
    public decimal NombreEmballagePaletteUniteDivers1 { get; set; }
    public string UniteDivers2 { get; set; }
    public int CdtUniteDivers2 { get; set; }
    public decimal PrixEmballageUniteDivers2 { get; set; }
    public decimal NombreEmballagePaletteUniteDivers2 { get; set; }
    /// <summary>
    /// CodeTva is text and TauxTva a decimal. Nothing here derives one from the other, so both come
    /// as supplied by the source object.
    /// </summary>
    public string CodeTva { get; set; }
    public decimal TauxTva { get; set; }
    public decimal Contenance { get; set; }
    public decimal VolumeAlcool { get; set; }
    public int CodeCouleur { get; set; }
    public string LibelleCouleur { get; set; }
    public string LibelleNatureAppellation { get; set; }
    public string LibelleCategorie { get; set; }
    public string LibelleOrigine { get; set; }
    /// <summary>
    /// IdPlateforme is the only long column; every other code in this class is an int.
    /// </summary>
    public long IdPlateforme { get; set; }
    public string Statut { get; set; }
    public decimal MontantDroitsInclus { get; set; }
    public decimal MontantDroitsExclus { get; set; }
    public decimal MontantVignetteSS { get; set; }
    public string TypeRegie { get; set; }
    public int AnneeMillesime { get; set; }
    /// <summary>
    /// These two codes are not indexed here, so filtering articles on CodeRegroupementBoissons or
    /// CodeFournisseur scans the table.
    /// </summary>
    public int CodeRegroupementBoissons { get; set; }
    public int CodeFournisseur { get; set; }
    public string MotDirecteur { get; set; }
}
