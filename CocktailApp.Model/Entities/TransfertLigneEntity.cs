/*
 * Maps one row of the sqlite-net table "TransfertLigne". The copy constructor fills all ten
 * declared properties from an ITransfertLigne, so a property added to the class needs a line there
 * as well, or copies keep its default value.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;

using SQLite;

[Table("TransfertLigne")]
public class TransfertLigneEntity : EntityBase, ITransfertLigne
{
    public TransfertLigneEntity()
    {
    }

    public TransfertLigneEntity(ITransfertLigne transfertLigne)
    {
        Code = transfertLigne.Code;
        CodeTransfert = transfertLigne.CodeTransfert;
        TableNom = transfertLigne.TableNom;
        Started = transfertLigne.Started;
        Ended = transfertLigne.Ended;
        TsReference = transfertLigne.TsReference;
        Statut = transfertLigne.Statut;
        NombreElements = transfertLigne.NombreElements;
        MessageErreur = transfertLigne.MessageErreur;
        Partiel = transfertLigne.Partiel;
    }

    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    /// <summary>
    /// This is a plain, non-unique index. Many rows can share one CodeTransfert, and queries
    /// filtering on it avoid a full table scan.
    /// </summary>
    [Indexed]
    public int CodeTransfert { get; set; }
    [Indexed]
    public string TableNom { get; set; }
    /// <summary>
    /// Started, Ended and TsReference are stored as text with no format check, so they keep
    /// whatever string the source held.
    /// </summary>
    public string Started { get; set; }
    public string Ended { get; set; }
    public string TsReference { get; set; }
    public TransfertStatutEnum Statut { get; set; }
    public int NombreElements { get; set; }
    public string MessageErreur { get; set; }
    public bool Partiel { get; set; }
}
