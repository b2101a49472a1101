/*
 * Maps zone settings for a pair of CodeEntrepot and CodeArticle to the ArticleZone table, keyed by
 * Code, with both codes indexed. The copy constructor fills a row from any IArticleZone.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticleZone")]
public class ArticleZoneEntity : EntityBase, IArticleZone
{
    public ArticleZoneEntity()
    {
    }

    public ArticleZoneEntity(IArticleZone articleZone)
    {
        Code = articleZone.Code;
        CodeEntrepot = articleZone.CodeEntrepot;
        CodeArticle = articleZone.CodeArticle;
        ZoneStockage = articleZone.ZoneStockage;
        ZonePicking = articleZone.ZonePicking;
        ZonePreparation = articleZone.ZonePreparation;
        Libelle = articleZone.Libelle;
        Statut = articleZone.Statut;
    }

    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public int CodeEntrepot { get; set; }
    [Indexed]
    public int CodeArticle { get; set; }
    /// <summary>
    /// The three zone columns, Libelle and Statut are free text; no format or allowed value is
    /// checked here.
    /// </summary>
    public string ZoneStockage { get; set; }
    public string ZonePicking { get; set; }
    public string ZonePreparation { get; set; }
    public string Libelle { get; set; }
    public string Statut { get; set; }
}
