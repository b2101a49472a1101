/*
 * Maps rows of the FactureLigne table. The copying constructor lets any IFactureLigne be stored as
 * a row, and sqlite-net uses the empty constructor for reads. The type declares no primary key.
 * Rows are instead kept distinct by a composite unique index over CodeFacture and NumeroLigne.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("FactureLigne")]
public class FactureLigneEntity : EntityBase, IFactureLigne
{
    public FactureLigneEntity()
    {
    }

    /// <summary>
    /// Copies every IFactureLigne property unchanged, and the source must not be null. Amounts such
    /// as PrixUnitaireTTC and MontantDroits are taken as given rather than derived from
    /// PrixUnitaireHT, TauxTva or Quantite.
    /// </summary>
    public FactureLigneEntity(IFactureLigne factureLigne)
    {
        CodeFacture = factureLigne.CodeFacture;
        NumeroLigne = factureLigne.NumeroLigne;
        NumeroBL = factureLigne.NumeroBL;
        TypeLigne = factureLigne.TypeLigne;
        CodeArticle = factureLigne.CodeArticle;
        DesignationArticle = factureLigne.DesignationArticle;
        DesignationComplementaireArticle = factureLigne.DesignationComplementaireArticle;
        Unite = factureLigne.Unite;
        Conditionnement = factureLigne.Conditionnement;
        Quantite = factureLigne.Quantite;
        PrixUnitaireHT = factureLigne.PrixUnitaireHT;
        PrixUnitaireTTC = factureLigne.PrixUnitaireTTC;
        TauxTva = factureLigne.TauxTva;
        CodeEmballage = factureLigne.CodeEmballage;
        LibelleEmballage = factureLigne.LibelleEmballage;
        PrixEmballage = factureLigne.PrixEmballage;
        CodeJustificatifPrixZero = factureLigne.CodeJustificatifPrixZero;
        MontantDroits = factureLigne.MontantDroits;
        MontantVignetteSS = factureLigne.MontantVignetteSS;
    }

    /// <summary>
    /// Both columns name the same index, FactureLigneId, so sqlite-net builds one unique index over
    /// the pair. For example, rows (10, 1) and (10, 2) are accepted, and so is (11, 1). A second
    /// (10, 1) is rejected by the unique constraint.
    /// </summary>
    [Indexed(Name = "FactureLigneId", Unique = true)]
    public int CodeFacture { get; set; }
    /// <summary>
    /// Because the class has no PrimaryKey, sqlite-net cannot locate rows by object for Update or
    /// Delete and throws NotSupportedException. Rows must be changed through queries on the indexed
    /// pair instead.
    /// </summary>
    [Indexed(Name = "FactureLigneId", Unique = true)]
    public int NumeroLigne { get; set; }
    public int NumeroBL { get; set; }
    public string TypeLigne { get; set; }
    public int CodeArticle { get; set; }
    public string DesignationArticle { get; set; }
    public string DesignationComplementaireArticle { get; set; }
    public string Unite { get; set; }
    public int Conditionnement { get; set; }
    public decimal Quantite { get; set; }
    public decimal PrixUnitaireHT { get; set; }
    public decimal PrixUnitaireTTC { get; set; }
    public decimal TauxTva { get; set; }
    public int CodeEmballage { get; set; }
    public string LibelleEmballage { get; set; }
    public decimal PrixEmballage { get; set; }
    public string CodeJustificatifPrixZero { get; set; }
    public decimal MontantDroits { get; set; }
    public decimal MontantVignetteSS { get; set; }
}
