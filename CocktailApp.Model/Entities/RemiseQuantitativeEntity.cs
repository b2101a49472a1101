/*
 * Maps quantity-discount rows of the RemiseQuantitative table through sqlite-net, one row per Code
 * and with no secondary index. The second constructor builds an entity from an IRemiseQuantitative
 * by copying all fifty-two values in the order they are declared, while the empty constructor lets
 * the library instantiate rows when reading. Most condition values are typed as strings and only a
 * few quantities as decimal, and the entity does no parsing, arithmetic or date handling itself,
 * so readers must convert the text fields before comparing them with quantities.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("RemiseQuantitative")]
public class RemiseQuantitativeEntity : EntityBase, IRemiseQuantitative
{
    public RemiseQuantitativeEntity()
    {
    }

    /// <summary>
    /// Straight member-by-member copy: strings are shared by reference, which has no effect since
    /// strings are immutable, and a null argument throws NullReferenceException on its first read.
    /// </summary>
    public RemiseQuantitativeEntity(IRemiseQuantitative remiseQuantitative)
    {
        Code = remiseQuantitative.Code;
        CodeEntrepot = remiseQuantitative.CodeEntrepot;
        TypeClient = remiseQuantitative.TypeClient;
        CodeClient = remiseQuantitative.CodeClient;
        CodeTarif = remiseQuantitative.CodeTarif;
        CodeCategorieProfessionnelle = remiseQuantitative.CodeCategorieProfessionnelle;
        TypeArticle = remiseQuantitative.TypeArticle;
        CodeArticle = remiseQuantitative.CodeArticle;
        CodeFamille = remiseQuantitative.CodeFamille;
        CodeRegroupementFamille = remiseQuantitative.CodeRegroupementFamille;
        CodeFournisseur = remiseQuantitative.CodeFournisseur;
        CodeRegroupementBoissons = remiseQuantitative.CodeRegroupementBoissons;
        CodeListeArticle = remiseQuantitative.CodeListeArticle;
        Unite = remiseQuantitative.Unite;
        Priorite = remiseQuantitative.Priorite;
        QuantiteMinimumVigueur = remiseQuantitative.QuantiteMinimumVigueur;
        UniteMinimumVigueur = remiseQuantitative.UniteMinimumVigueur;
        TypeMontantVigueur = remiseQuantitative.TypeMontantVigueur;
        MontantVigueur = remiseQuantitative.MontantVigueur;
        CodeArticleDonneVigueur = remiseQuantitative.CodeArticleDonneVigueur;
        QuantiteDonneeVigueur = remiseQuantitative.QuantiteDonneeVigueur;
        UniteDonneeVigueur = remiseQuantitative.UniteDonneeVigueur;
        DontVigueur = remiseQuantitative.DontVigueur;
        GroupeVigueur = remiseQuantitative.GroupeVigueur;
        TypeArticleDonneVigueur = remiseQuantitative.TypeArticleDonneVigueur;
        QuantiteMinimumFutur = remiseQuantitative.QuantiteMinimumFutur;
        UniteMinimumFutur = remiseQuantitative.UniteMinimumFutur;
        TypeMontantFutur = remiseQuantitative.TypeMontantFutur;
        MontantFutur = remiseQuantitative.MontantFutur;
        CodeArticleDonneFutur = remiseQuantitative.CodeArticleDonneFutur;
        QuantiteDonneeFutur = remiseQuantitative.QuantiteDonneeFutur;
        UniteDonneeFutur = remiseQuantitative.UniteDonneeFutur;
        DontFutur = remiseQuantitative.DontFutur;
        GroupeFutur = remiseQuantitative.GroupeFutur;
        TypeArticleDonneFutur = remiseQuantitative.TypeArticleDonneFutur;
        GratuiteCumulee = remiseQuantitative.GratuiteCumulee;
        QuantiteCumuleeAcquise = remiseQuantitative.QuantiteCumuleeAcquise;
        QuantiteLimite = remiseQuantitative.QuantiteLimite;
        QuantiteLimiteAcquise = remiseQuantitative.QuantiteLimiteAcquise;
        CodeJustificatifPrixZero = remiseQuantitative.CodeJustificatifPrixZero;
        AnneeFutur = remiseQuantitative.AnneeFutur;
        MoisFutur = remiseQuantitative.MoisFutur;
        JourFutur = remiseQuantitative.JourFutur;
        AnneeDebut = remiseQuantitative.AnneeDebut;
        MoisDebut = remiseQuantitative.MoisDebut;
        JourDebut = remiseQuantitative.JourDebut;
        AnneeFin = remiseQuantitative.AnneeFin;
        MoisFin = remiseQuantitative.MoisFin;
        JourFin = remiseQuantitative.JourFin;
        Libelle1 = remiseQuantitative.Libelle1;
        Libelle2 = remiseQuantitative.Libelle2;
        Libelle3 = remiseQuantitative.Libelle3;
    }

    /// <summary>
    /// Without AutoIncrement the key comes from the source; two entities left at Code 0 make the
    /// second Insert fail, while InsertOrReplace would overwrite the first.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// These integer codes carry no index, so a query filtering on any of them, such as
    /// CodeArticle, scans the whole table.
    /// </summary>
    public int CodeEntrepot { get; set; }
    public string TypeClient { get; set; }
    public int CodeClient { get; set; }
    public int CodeTarif { get; set; }
    public int CodeCategorieProfessionnelle { get; set; }
    public string TypeArticle { get; set; }
    public int CodeArticle { get; set; }
    public int CodeFamille { get; set; }
    public int CodeRegroupementFamille { get; set; }
    public int CodeFournisseur { get; set; }
    public int CodeRegroupementBoissons { get; set; }
    public int CodeListeArticle { get; set; }
    public string Unite { get; set; }
    /// <summary>
    /// Priorite is only stored; this type applies no ordering, so rows come back in whatever order
    /// a query asks for.
    /// </summary>
    public int Priorite { get; set; }
    /// <summary>
    /// The Vigueur block holds ten values as text, amounts and quantities included; a minimum of 12
    /// is kept as the string "12", so comparing it with a decimal quantity needs parsing first.
    /// </summary>
    public string QuantiteMinimumVigueur { get; set; }
    public string UniteMinimumVigueur { get; set; }
    public string TypeMontantVigueur { get; set; }
    public string MontantVigueur { get; set; }
    public string CodeArticleDonneVigueur { get; set; }
    public string QuantiteDonneeVigueur { get; set; }
    public string UniteDonneeVigueur { get; set; }
    public string DontVigueur { get; set; }
    public string GroupeVigueur { get; set; }
    public string TypeArticleDonneVigueur { get; set; }
    /// <summary>
    /// The Futur block mirrors the Vigueur block field for field; adding a field to either block
    /// means a new property and a new copy line, and the interface must declare it for the copy to
    /// compile.
    /// </summary>
    public string QuantiteMinimumFutur { get; set; }
    public string UniteMinimumFutur { get; set; }
    public string TypeMontantFutur { get; set; }
    public string MontantFutur { get; set; }
    public string CodeArticleDonneFutur { get; set; }
    public string QuantiteDonneeFutur { get; set; }
    public string UniteDonneeFutur { get; set; }
    public string DontFutur { get; set; }
    public string GroupeFutur { get; set; }
    public string TypeArticleDonneFutur { get; set; }
    /// <summary>
    /// GratuiteCumulee is text, while the three quantities after it are decimal, which sqlite-net
    /// writes to a float column.
    /// </summary>
    public string GratuiteCumulee { get; set; }
    public decimal QuantiteCumuleeAcquise { get; set; }
    public decimal QuantiteLimite { get; set; }
    public decimal QuantiteLimiteAcquise { get; set; }
    public string CodeJustificatifPrixZero { get; set; }
    /// <summary>
    /// Three dates, each split into year, month and day integers, stored without being combined or
    /// checked.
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
    /// <summary>
    /// Three label strings, copied and stored as given.
    /// </summary>
    public string Libelle1 { get; set; }
    public string Libelle2 { get; set; }
    public string Libelle3 { get; set; }
}
