/*
 * Holds one row of the ListeArticle table, with a code, a label and a type. The key is supplied by
 * the caller, and an IListeArticle is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ListeArticle")]
public class ListeArticleEntity : EntityBase, IListeArticle
{
    public ListeArticleEntity()
    {
    }

    public ListeArticleEntity(IListeArticle listeArticle)
    {
        Code = listeArticle.Code;
        Libelle = listeArticle.Libelle;
        Type = listeArticle.Type;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    public string Type { get; set; }
}
