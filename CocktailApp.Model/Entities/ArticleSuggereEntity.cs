/*
 * Stores suggestion rows that pair a CodeArticleOrigine with a CodeArticleDestination in the
 * ArticleSuggere table, keyed by Code. The copy constructor copies the six properties from any
 * IArticleSuggere.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticleSuggere")]
public class ArticleSuggereEntity : EntityBase, IArticleSuggere
{
    public ArticleSuggereEntity()
    {
    }

    public ArticleSuggereEntity(IArticleSuggere articleSuggere)
    {
        Code = articleSuggere.Code;
        CodeClient = articleSuggere.CodeClient;
        CodeCategorieProfessionnelle = articleSuggere.CodeCategorieProfessionnelle;
        CodeArticleOrigine = articleSuggere.CodeArticleOrigine;
        CodeArticleDestination = articleSuggere.CodeArticleDestination;
        TypeSuggestion = articleSuggere.TypeSuggestion;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    [Indexed]
    public int CodeCategorieProfessionnelle { get; set; }
    /// <summary>
    /// Only the origin side is indexed, so lookups by CodeArticleOrigine use an index while lookups
    /// by CodeArticleDestination scan the table.
    /// </summary>
    [Indexed]
    public int CodeArticleOrigine { get; set; }
    public int CodeArticleDestination { get; set; }
    public string TypeSuggestion { get; set; }
}
