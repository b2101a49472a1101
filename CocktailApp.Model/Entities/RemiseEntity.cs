/*
 * Stores discounts in the Remise table through sqlite-net, one row per Code, indexed on
 * CodeClient. The second constructor copies all twenty-one values of an IRemise, and the empty one
 * lets the library create the rows it reads back.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Remise")]
public class RemiseEntity : EntityBase, IRemise
{
    public RemiseEntity()
    {
    }

    public RemiseEntity(IRemise remise)
    {
        Code = remise.Code;
        CodeClient = remise.CodeClient;
        TypeRemise = remise.TypeRemise;
        CodeArticle = remise.CodeArticle;
        CodeFamille = remise.CodeFamille;
        CodeRegroupementFamille = remise.CodeRegroupementFamille;
        CodeCategorieProfessionnelle = remise.CodeCategorieProfessionnelle;
        CodeTarif = remise.CodeTarif;
        PourcentageVigeur = remise.PourcentageVigeur;
        PourcentageFutur = remise.PourcentageFutur;
        MontantVigueur = remise.MontantVigueur;
        MontantFutur = remise.MontantFutur;
        AnneeFutur = remise.AnneeFutur;
        MoisFutur = remise.MoisFutur;
        JourFutur = remise.JourFutur;
        AnneeDebut = remise.AnneeDebut;
        MoisDebut = remise.MoisDebut;
        JourDebut = remise.JourDebut;
        AnneeFin = remise.AnneeFin;
        MoisFin = remise.MoisFin;
        JourFin = remise.JourFin;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Non-unique index, so fetching every discount for one client uses it and duplicates are
    /// allowed.
    /// </summary>
    [Indexed]
    public int CodeClient { get; set; }
    public string TypeRemise { get; set; }
    public int CodeArticle { get; set; }
    public int CodeFamille { get; set; }
    public int CodeRegroupementFamille { get; set; }
    public int CodeCategorieProfessionnelle { get; set; }
    public int CodeTarif { get; set; }
    /// <summary>
    /// Each amount comes as a Vigueur and a Futur pair; the entity keeps both and picks neither, so
    /// choosing one is up to the reader.
    /// </summary>
    public decimal PourcentageVigeur { get; set; }
    public decimal PourcentageFutur { get; set; }
    public decimal MontantVigueur { get; set; }
    public decimal MontantFutur { get; set; }
    /// <summary>
    /// The Futur, Debut and Fin dates are each three integers; nothing combines or checks them
    /// here.
    /// </summary>
    public int AnneeFutur { get; set; }
    public int MoisFutur { get; set; }
    public int JourFutur { get; set; }
    public int AnneeDebut { get; set; }
    public int MoisDebut { get; set; }
    public int JourDebut { get; set; }
    public int AnneeFin { get; set; }
    public int MoisFin { get; set; }
    public int JourFin { get; set; }
}
