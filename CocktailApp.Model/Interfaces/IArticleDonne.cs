/*
 * Describes an article in a unit and Conditionnement with a decimal quantity, referenced to
 * promotion, quantity-discount and article-list codes.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleDonne
    {
        int CodeArticle { get; set; }
        string Unite { get; set; }
        int Conditionnement { get; set; }
        decimal Quantite { get; set; }
        string TypeDonne { get; set; }
        int CodePromotion { get; set; }
        int CodeRemiseQuantitative { get; set; }
        int CodeListeArticle { get; set; }
        string CodeJustificatifPrixZero { get; set; }
    }
}
