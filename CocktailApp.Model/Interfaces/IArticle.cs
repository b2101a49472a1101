/*
 * Describes a catalogue article: designations, grouping codes, sales units with packaging data,
 * tax, alcohol, duty and supplier details.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticle
    {
        int Code { get; set; }
        string Designation { get; set; }
        string DesignationComplementaire { get; set; }
        int CodeRegroupementFamille { get; set; }
        int CodeFamille { get; set; }
        /// <summary>
        /// Five unit slots follow (Conso, Vente, Palette, Divers1, Divers2), each repeating the
        /// same four members: unit string, Cdt integer, packaging price and NombreEmballagePalette;
        /// a change to one slot's shape should be mirrored in the other four.
        /// </summary>
        string UniteConso { get; set; }
        int CdtUniteConso { get; set; }
        decimal PrixEmballageUniteConso { get; set; }
        decimal NombreEmballagePaletteUniteConso { get; set; }
        string UniteVente { get; set; }
        int CdtUniteVente { get; set; }
        decimal PrixEmballageUniteVente { get; set; }
        decimal NombreEmballagePaletteUniteVente { get; set; }
        string UnitePalette { get; set; }
        int CdtUnitePalette { get; set; }
        decimal PrixEmballageUnitePalette { get; set; }
        decimal NombreEmballagePaletteUnitePalette { get; set; }
        string UniteDivers1 { get; set; }
        int CdtUniteDivers1 { get; set; }
        decimal PrixEmballageUniteDivers1 { get; set; }
        decimal NombreEmballagePaletteUniteDivers1 { get; set; }
        string UniteDivers2 { get; set; }
        int CdtUniteDivers2 { get; set; }
        decimal PrixEmballageUniteDivers2 { get; set; }
        decimal NombreEmballagePaletteUniteDivers2 { get; set; }
        /// <summary>
        /// The tax is held twice, as a code string and as a decimal rate.
        /// </summary>
        string CodeTva { get; set; }
        decimal TauxTva { get; set; }
        decimal Contenance { get; set; }
        decimal VolumeAlcool { get; set; }
        int CodeCouleur { get; set; }
        string LibelleCouleur { get; set; }
        string LibelleNatureAppellation { get; set; }
        string LibelleCategorie { get; set; }
        string LibelleOrigine { get; set; }
        /// <summary>
        /// IdPlateforme is the only long member; every other code here is int.
        /// </summary>
        long IdPlateforme { get; set; }
        string Statut { get; set; }
        /// <summary>
        /// Duty amounts and the SS vignette amount are separate decimals, with the same names as
        /// the per-line members of ICommandeLigne.
        /// </summary>
        decimal MontantDroitsInclus { get; set; }
        decimal MontantDroitsExclus { get; set; }
        decimal MontantVignetteSS { get; set; }
        string TypeRegie { get; set; }
        int AnneeMillesime { get; set; }
        int CodeRegroupementBoissons { get; set; }
        int CodeFournisseur { get; set; }
        string MotDirecteur { get; set; }
    }
}
