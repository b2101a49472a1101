/*
 * Ties an order line to an article and to its quantity-discount and article-list codes.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface ICommandeDonne
    {
        int Code { get; set; }
        int CodeCommande { get; set; }
        int CodeLigne { get; set; }
        int CodeRemiseQuantitative { get; set; }
        int CodeListeArticle { get; set; }
        int CodeArticle { get; set; }
    }
}
