/*
 * Places an article in a warehouse through storage, picking and preparation zone strings, with a
 * label and status.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleZone
    {
        int Code { get; set; }
        int CodeEntrepot { get; set; }
        int CodeArticle { get; set; }
        string ZoneStockage { get; set; }
        string ZonePicking { get; set; }
        string ZonePreparation { get; set; }
        string Libelle { get; set; }
        string Statut { get; set; }
    }
}
