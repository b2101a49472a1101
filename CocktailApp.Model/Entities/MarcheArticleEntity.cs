/*
 * Holds one row of the MarcheArticle table, giving an article's prices for a market. It has a
 * start date, an end date and a future date, each split into integers, and both a current and a
 * future sale price. An IMarcheArticle is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("MarcheArticle")]
public class MarcheArticleEntity : EntityBase, IMarcheArticle
{
    public MarcheArticleEntity()
    {
    }

    public MarcheArticleEntity(IMarcheArticle marcheArticle)
    {
        Code = marcheArticle.Code;
        CodeMarche = marcheArticle.CodeMarche;
        CodeArticle = marcheArticle.CodeArticle;
        AnneeDebut = marcheArticle.AnneeDebut;
        MoisDebut = marcheArticle.MoisDebut;
        JourDebut = marcheArticle.JourDebut;
        AnneeFin = marcheArticle.AnneeFin;
        MoisFin = marcheArticle.MoisFin;
        JourFin = marcheArticle.JourFin;
        AnneeFutur = marcheArticle.AnneeFutur;
        MoisFutur = marcheArticle.MoisFutur;
        JourFutur = marcheArticle.JourFutur;
        PrixVenteVigueur = marcheArticle.PrixVenteVigueur;
        PrixVenteFutur = marcheArticle.PrixVenteFutur;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Indexed so that all articles of one market can be fetched together.
    /// </summary>
    [Indexed]
    public int CodeMarche { get; set; }
    public int CodeArticle { get; set; }
    /// <summary>
    /// Each date is split into year, month and day integers. Nothing checks that they form valid
    /// dates or that the start comes before the end.
    /// </summary>
    public int AnneeDebut { get; set; }
    public int MoisDebut { get; set; }
    public int JourDebut { get; set; }
    public int AnneeFin { get; set; }
    public int MoisFin { get; set; }
    public int JourFin { get; set; }
    public int AnneeFutur { get; set; }
    public int MoisFutur { get; set; }
    public int JourFutur { get; set; }
    public decimal PrixVenteVigueur { get; set; }
    public decimal PrixVenteFutur { get; set; }
}
