/*
 * Maps one row of the sqlite-net table "Transfert". It can be built empty, or copied from any
 * ITransfert, which takes each property declared here.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Transfert")]
public class TransfertEntity : EntityBase, ITransfert
{
    public TransfertEntity()
    {
    }

    public TransfertEntity(ITransfert transfert)
    {
        Code = transfert.Code;
        Type = transfert.Type;
        Started = transfert.Started;
        Ended = transfert.Ended;
        Statut = transfert.Statut;
        MessageErreur = transfert.MessageErreur;
    }

    /// <summary>
    /// AutoIncrement lets the database assign Code on insert. The copy constructor still carries
    /// the source's Code across unchanged.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    public TransfertTypeEnum Type { get; set; }
    public string Started { get; set; }
    public string Ended { get; set; }
    public TransfertStatutEnum Statut { get; set; }
    public string MessageErreur { get; set; }
}
