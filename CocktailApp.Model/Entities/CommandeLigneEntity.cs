/*
 * Holds one order line of the CommandeLigne table: the article, unit, quantity, VAT rate, prices
 * and per-line amounts. It is linked to its order by CodeCommande, with CodeLigne as the line
 * number. An ICommandeLigne is copied in for saving, and nothing here computes one price from
 * another.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("CommandeLigne")]
public class CommandeLigneEntity : EntityBase, ICommandeLigne
{
    public CommandeLigneEntity()
    {
    }

    /// <summary>
    /// Copies all sixteen interface properties, the key included. A null argument throws
    /// NullReferenceException.
    /// </summary>
    public CommandeLigneEntity(ICommandeLigne commandeLigne)
    {
        Code = commandeLigne.Code;
        CodeCommande = commandeLigne.CodeCommande;
        CodeLigne = commandeLigne.CodeLigne;
        CodeArticle = commandeLigne.CodeArticle;
        Unite = commandeLigne.Unite;
        Conditionnement = commandeLigne.Conditionnement;
        Quantite = commandeLigne.Quantite;
        TauxTva = commandeLigne.TauxTva;
        PrixVenteHT = commandeLigne.PrixVenteHT;
        PrixVenteTTC = commandeLigne.PrixVenteTTC;
        MontantDroitsInclus = commandeLigne.MontantDroitsInclus;
        MontantDroitsExclus = commandeLigne.MontantDroitsExclus;
        MontantVignetteSS = commandeLigne.MontantVignetteSS;
        MontantConsigne = commandeLigne.MontantConsigne;
        CodeJustificatifPrixZero = commandeLigne.CodeJustificatifPrixZero;
        IsLigneDonnee = commandeLigne.IsLigneDonnee;
    }

    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    /// <summary>
    /// Indexed so that all lines of one order can be fetched together.
    /// </summary>
    [Indexed]
    public int CodeCommande { get; set; }
    public int CodeLigne { get; set; }
    public int CodeArticle { get; set; }
    public string Unite { get; set; }
    public int Conditionnement { get; set; }
    /// <summary>
    /// The quantity is a decimal, so fractional values can be stored, while Conditionnement is an
    /// integer.
    /// </summary>
    public decimal Quantite { get; set; }
    public decimal TauxTva { get; set; }
    public decimal PrixVenteHT { get; set; }
    public decimal PrixVenteTTC { get; set; }
    public decimal MontantDroitsInclus { get; set; }
    public decimal MontantDroitsExclus { get; set; }
    public decimal MontantVignetteSS { get; set; }
    public decimal MontantConsigne { get; set; }
    /// <summary>
    /// This field is a string, like CodeJustificatifPrixZero in the JustificatifPrixZero table, and
    /// unlike that table's integer key.
    /// </summary>
    public string CodeJustificatifPrixZero { get; set; }
    public bool IsLigneDonnee { get; set; }
}
