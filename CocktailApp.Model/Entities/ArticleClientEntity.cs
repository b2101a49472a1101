/*
 * Stores one link between a CodeClient and article-side codes as a row of the ArticleClient table
 * through the sqlite-net attributes. Code is the primary key, and the index on CodeClient serves
 * queries that filter on that column. The copy constructor fills a row from any IArticleClient.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticleClient")]
public class ArticleClientEntity : EntityBase, IArticleClient
{
    public ArticleClientEntity()
    {
    }

    public ArticleClientEntity(IArticleClient articleClient)
    {
        Code = articleClient.Code;
        CodeClient = articleClient.CodeClient;
        CodeRegroupementFamille = articleClient.CodeRegroupementFamille;
        CodeFamille = articleClient.CodeFamille;
        CodeRegroupementBoissons = articleClient.CodeRegroupementBoissons;
        CodeFournisseur = articleClient.CodeFournisseur;
        CodeArticle = articleClient.CodeArticle;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    public int CodeRegroupementFamille { get; set; }
    public int CodeFamille { get; set; }
    public int CodeRegroupementBoissons { get; set; }
    public int CodeFournisseur { get; set; }
    public int CodeArticle { get; set; }
}
