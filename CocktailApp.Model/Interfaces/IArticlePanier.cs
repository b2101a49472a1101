/*
 * Describes one basket line: line number, article, unit, Conditionnement and decimal quantity.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticlePanier
    {
        int Ligne { get; set; }
        int CodeArticle { get; set; }
        string Unite { get; set; }
        int Conditionnement { get; set; }
        decimal Quantite { get; set; }
    }
}
