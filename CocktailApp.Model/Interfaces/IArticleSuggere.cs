/*
 * Links an origin article to a destination article, carrying client and professional-category
 * codes and a suggestion type.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleSuggere
    {
        int Code { get; set; }
        int CodeClient { get; set; }
        int CodeCategorieProfessionnelle { get; set; }
        int CodeArticleOrigine { get; set; }
        int CodeArticleDestination { get; set; }
        string TypeSuggestion { get; set; }
    }
}
