/*
 * Maps rows of the FraisFacturation table. Each row carries a Libelle and five numbered bands,
 * each made of a MontantFactureDebut, MontantFactureFin and MontantFrais triple. The type only
 * stores and copies these values. No code here picks a band for a given amount or checks how the
 * bands are ordered.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("FraisFacturation")]
public class FraisFacturationEntity : EntityBase, IFraisFacturation
{
    public FraisFacturationEntity()
    {
    }

    /// <summary>
    /// Copies each band's three values together from any IFraisFacturation, and the source must not
    /// be null. A band that the source leaves unset arrives holding whatever the source holds.
    /// </summary>
    public FraisFacturationEntity(IFraisFacturation fraisFacturation)
    {
        Code = fraisFacturation.Code;
        Libelle = fraisFacturation.Libelle;
        MontantFactureDebut1 = fraisFacturation.MontantFactureDebut1;
        MontantFactureFin1 = fraisFacturation.MontantFactureFin1;
        MontantFrais1 = fraisFacturation.MontantFrais1;
        MontantFactureDebut2 = fraisFacturation.MontantFactureDebut2;
        MontantFactureFin2 = fraisFacturation.MontantFactureFin2;
        MontantFrais2 = fraisFacturation.MontantFrais2;
        MontantFactureDebut3 = fraisFacturation.MontantFactureDebut3;
        MontantFactureFin3 = fraisFacturation.MontantFactureFin3;
        MontantFrais3 = fraisFacturation.MontantFrais3;
        MontantFactureDebut4 = fraisFacturation.MontantFactureDebut4;
        MontantFactureFin4 = fraisFacturation.MontantFactureFin4;
        MontantFrais4 = fraisFacturation.MontantFrais4;
        MontantFactureDebut5 = fraisFacturation.MontantFactureDebut5;
        MontantFactureFin5 = fraisFacturation.MontantFactureFin5;
        MontantFrais5 = fraisFacturation.MontantFrais5;
    }

    /// <summary>
    /// Code is a primary key that the caller supplies and is not auto-incremented. Inserting a
    /// duplicate Code fails unless InsertOrReplace is used.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    /// <summary>
    /// These are band 1's three decimals, and bands 2 to 5 repeat the same pattern with their own
    /// number suffix. A sixth band would need new columns, new interface members and new
    /// constructor lines.
    /// </summary>
    public decimal MontantFactureDebut1 { get; set; }
    public decimal MontantFactureFin1 { get; set; }
    public decimal MontantFrais1 { get; set; }
    public decimal MontantFactureDebut2 { get; set; }
    public decimal MontantFactureFin2 { get; set; }
    public decimal MontantFrais2 { get; set; }
    public decimal MontantFactureDebut3 { get; set; }
    public decimal MontantFactureFin3 { get; set; }
    public decimal MontantFrais3 { get; set; }
    public decimal MontantFactureDebut4 { get; set; }
    public decimal MontantFactureFin4 { get; set; }
    public decimal MontantFrais4 { get; set; }
    public decimal MontantFactureDebut5 { get; set; }
    public decimal MontantFactureFin5 { get; set; }
    public decimal MontantFrais5 { get; set; }
}
