/*
 * Holds one entry of an article list in the ListeArticleLigne table. The entry is tied to a list
 * by CodeListeArticle and carries a rank plus article, family, supplier, grouping and colour
 * codes. An IListeArticleLigne is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ListeArticleLigne")]
public class ListeArticleLigneEntity : EntityBase, IListeArticleLigne
{
    public ListeArticleLigneEntity()
    {
    }

    public ListeArticleLigneEntity(IListeArticleLigne listeArticleLigne)
    {
        Code = listeArticleLigne.Code;
        CodeListeArticle = listeArticleLigne.CodeListeArticle;
        Rang = listeArticleLigne.Rang;
        CodeArticle = listeArticleLigne.CodeArticle;
        CodeFamille = listeArticleLigne.CodeFamille;
        CodeRegroupementFamille = listeArticleLigne.CodeRegroupementFamille;
        CodeFournisseur = listeArticleLigne.CodeFournisseur;
        CodeRegroupementBoissons = listeArticleLigne.CodeRegroupementBoissons;
        CodeCouleur = listeArticleLigne.CodeCouleur;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Indexed so that all lines of one list can be fetched together.
    /// </summary>
    [Indexed]
    public int CodeListeArticle { get; set; }
    /// <summary>
    /// Rang is stored as given. No ordering and no uniqueness within a list is enforced here.
    /// </summary>
    public int Rang { get; set; }
    public int CodeArticle { get; set; }
    public int CodeFamille { get; set; }
    public int CodeRegroupementFamille { get; set; }
    public int CodeFournisseur { get; set; }
    public int CodeRegroupementBoissons { get; set; }
    public int CodeCouleur { get; set; }
}
