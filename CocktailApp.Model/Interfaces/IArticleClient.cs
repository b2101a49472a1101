/*
 * Links a client to an article and to family, grouping, beverage grouping and supplier codes.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleClient
    {
        int Code { get; set; }
        int CodeClient { get; set; }
        int CodeRegroupementFamille { get; set; }
        int CodeFamille { get; set; }
        int CodeRegroupementBoissons { get; set; }
        int CodeFournisseur { get; set; }
        int CodeArticle { get; set; }
    }
}
