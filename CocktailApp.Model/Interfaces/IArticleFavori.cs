/*
 * Records a client's favourite article with quantity and unit; the last order date is held as a
 * string.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleFavori
    {
        int Code { get; set; }
        int CodeClient { get; set; }
        string TypeFavori { get; set; }
        int CodeArticle { get; set; }
        decimal Quantite { get; set; }
        string Unite { get; set; }
        string DateDerniereCommande { get; set; }
    }
}
