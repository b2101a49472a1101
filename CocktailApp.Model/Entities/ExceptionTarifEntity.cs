/*
 * Maps rows of the ExceptionTarif table. The second constructor copies all IExceptionTarif
 * properties, and sqlite-net uses the empty one for reads. Code is a primary key that the caller
 * supplies. Five of the other code columns each get a separate index that is not unique.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ExceptionTarif")]
public class ExceptionTarifEntity : EntityBase, IExceptionTarif
{
    public ExceptionTarifEntity()
    {
    }

    public ExceptionTarifEntity(IExceptionTarif exceptionTarif)
    {
        Code = exceptionTarif.Code;
        CodeClient = exceptionTarif.CodeClient;
        CodeFamille = exceptionTarif.CodeFamille;
        CodeRegroupementFamille = exceptionTarif.CodeRegroupementFamille;
        CodeRegroupementBoissons = exceptionTarif.CodeRegroupementBoissons;
        CodeFournisseur = exceptionTarif.CodeFournisseur;
        CodeTarif = exceptionTarif.CodeTarif;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    [Indexed]
    public int CodeFamille { get; set; }
    [Indexed]
    public int CodeRegroupementFamille { get; set; }
    [Indexed]
    public int CodeRegroupementBoissons { get; set; }
    [Indexed]
    public int CodeFournisseur { get; set; }
    /// <summary>
    /// CodeTarif is the one column here with no index, so a query that filters only on it reads the
    /// whole table.
    /// </summary>
    public int CodeTarif { get; set; }
}
