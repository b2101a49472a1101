/*
 * Maps one basket line to the ArticlePanier table, with an index on CodeArticle. The copy
 * constructor takes any IArticlePanier.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticlePanier")]
public class ArticlePanierEntity : EntityBase, IArticlePanier
{
    public ArticlePanierEntity()
    {
    }

    public ArticlePanierEntity(IArticlePanier articlePanier)
    {
        Ligne = articlePanier.Ligne;
        CodeArticle = articlePanier.CodeArticle;
        Unite = articlePanier.Unite;
        Conditionnement = articlePanier.Conditionnement;
        Quantite = articlePanier.Quantite;
    }

    /// <summary>
    /// With AutoIncrement, a plain sqlite-net Insert leaves this column out, lets SQLite assign the
    /// next value, and writes it back into Ligne. The copied value therefore does not choose the
    /// row number of a new line.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Ligne { get; set; }
    [Indexed]
    public int CodeArticle { get; set; }
    public string Unite { get; set; }
    public int Conditionnement { get; set; }
    public decimal Quantite { get; set; }
}
