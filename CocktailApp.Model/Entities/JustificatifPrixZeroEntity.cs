/*
 * Holds one row of the JustificatifPrixZero table: a string code, a label, and a set of string
 * flags. An IJustificatifPrixZero is turned into this storable type by copying all thirteen
 * properties.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("JustificatifPrixZero")]
public class JustificatifPrixZeroEntity : EntityBase, IJustificatifPrixZero
{
    public JustificatifPrixZeroEntity()
    {
    }

    public JustificatifPrixZeroEntity(IJustificatifPrixZero justificatifPrixZero)
    {
        Code = justificatifPrixZero.Code;
        CodeJustificatifPrixZero = justificatifPrixZero.CodeJustificatifPrixZero;
        Libelle = justificatifPrixZero.Libelle;
        MiseAJourStock = justificatifPrixZero.MiseAJourStock;
        MiseAJourStat = justificatifPrixZero.MiseAJourStat;
        ImpacteMarge = justificatifPrixZero.ImpacteMarge;
        ImpacteDroits = justificatifPrixZero.ImpacteDroits;
        ImpacteVignetteSS = justificatifPrixZero.ImpacteVignetteSS;
        ImpacteConsigne = justificatifPrixZero.ImpacteConsigne;
        ImpacteRemise = justificatifPrixZero.ImpacteRemise;
        Personnalisable = justificatifPrixZero.Personnalisable;
        AutoriseNomade = justificatifPrixZero.AutoriseNomade;
        DemandeMotdePasse = justificatifPrixZero.DemandeMotdePasse;
    }

    /// <summary>
    /// Code is the integer primary key supplied by the caller. CodeJustificatifPrixZero is a
    /// separate, indexed string code with the same type as the field of that name on CommandeLigne.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public string CodeJustificatifPrixZero { get; set; }
    public string Libelle { get; set; }
    /// <summary>
    /// The flags below are strings, not booleans, and this class does not check their values.
    /// </summary>
    public string MiseAJourStock { get; set; }
    public string MiseAJourStat { get; set; }
    public string ImpacteMarge { get; set; }
    public string ImpacteDroits { get; set; }
    public string ImpacteVignetteSS { get; set; }
    public string ImpacteConsigne { get; set; }
    public string ImpacteRemise { get; set; }
    public string Personnalisable { get; set; }
    public string AutoriseNomade { get; set; }
    public string DemandeMotdePasse { get; set; }
}
