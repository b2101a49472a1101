/*
 * Persists favourite-article rows in the ArticleFavori table, keyed by Code, with indexes on
 * CodeClient, TypeFavori and CodeArticle for filtering. The copy constructor fills a row from any
 * IArticleFavori.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticleFavori")]
public class ArticleFavoriEntity : EntityBase, IArticleFavori
{
    public ArticleFavoriEntity()
    {
    }

    public ArticleFavoriEntity(IArticleFavori articleFavori)
    {
        Code = articleFavori.Code;
        CodeClient = articleFavori.CodeClient;
        TypeFavori = articleFavori.TypeFavori;
        CodeArticle = articleFavori.CodeArticle;
        Quantite = articleFavori.Quantite;
        Unite = articleFavori.Unite;
        DateDerniereCommande = articleFavori.DateDerniereCommande;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    [Indexed]
    public string TypeFavori { get; set; }
    [Indexed]
    public int CodeArticle { get; set; }
    public decimal Quantite { get; set; }
    public string Unite { get; set; }
    /// <summary>
    /// Stored as text, so ordering or comparing on it in SQL compares strings, not dates.
    /// </summary>
    public string DateDerniereCommande { get; set; }
}
