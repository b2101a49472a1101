/*
 * Maps one row of the PrixSpecial table through sqlite-net, keyed by Code and indexed on
 * CodeClient. The empty constructor lets the library create instances when reading rows, and the
 * second turns any IPrixSpecial into a storable entity by copying its fourteen values.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("PrixSpecial")]
public class PrixSpecialEntity : EntityBase, IPrixSpecial
{
    public PrixSpecialEntity()
    {
    }

    /// <summary>
    /// Copies each interface value one to one, with no conversion or checks, so a null argument
    /// throws NullReferenceException on the first read.
    /// </summary>
    public PrixSpecialEntity(IPrixSpecial prixSpecial)
    {
        Code = prixSpecial.Code;
        CodeArticle = prixSpecial.CodeArticle;
        CodeClient = prixSpecial.CodeClient;
        AnneeFutur = prixSpecial.AnneeFutur;
        MoisFutur = prixSpecial.MoisFutur;
        JourFutur = prixSpecial.JourFutur;
        PrixVenteVigueur = prixSpecial.PrixVenteVigueur;
        PrixVenteFutur = prixSpecial.PrixVenteFutur;
        AnneeDebut = prixSpecial.AnneeDebut;
        MoisDebut = prixSpecial.MoisDebut;
        JourDebut = prixSpecial.JourDebut;
        AnneeFin = prixSpecial.AnneeFin;
        MoisFin = prixSpecial.MoisFin;
        JourFin = prixSpecial.JourFin;
    }

    /// <summary>
    /// Code has no AutoIncrement, so callers must set it; two entities left at 0 collide on Insert.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    public int CodeArticle { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    public int AnneeFutur { get; set; }
    public int MoisFutur { get; set; }
    public int JourFutur { get; set; }
    public decimal PrixVenteVigueur { get; set; }
    public decimal PrixVenteFutur { get; set; }
    public int AnneeDebut { get; set; }
    public int MoisDebut { get; set; }
    public int JourDebut { get; set; }
    public int AnneeFin { get; set; }
    public int MoisFin { get; set; }
    public int JourFin { get; set; }
}
