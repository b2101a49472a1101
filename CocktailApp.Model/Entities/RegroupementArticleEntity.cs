/*
 * Maps RegroupementArticle rows for sqlite-net, keyed by Code; the second constructor copies all
 * eight values from an IRegroupementArticle.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("RegroupementArticle")]
public class RegroupementArticleEntity : EntityBase, IRegroupementArticle
{
    public RegroupementArticleEntity()
    {
    }

    public RegroupementArticleEntity(IRegroupementArticle regroupementArticle)
    {
        Code = regroupementArticle.Code;
        Libelle = regroupementArticle.Libelle;
        CodeParent = regroupementArticle.CodeParent;
        Ordre = regroupementArticle.Ordre;
        Type = regroupementArticle.Type;
        CodeArticle = regroupementArticle.CodeArticle;
        DateDebut = regroupementArticle.DateDebut;
        DateFin = regroupementArticle.DateFin;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    /// <summary>
    /// Non-unique index, so queries filtered on CodeParent avoid a full scan and many rows may
    /// share one value.
    /// </summary>
    [Indexed]
    public int CodeParent { get; set; }
    public int Ordre { get; set; }
    public string Type { get; set; }
    public int CodeArticle { get; set; }
    /// <summary>
    /// Unlike the split date integers of the price tables, these dates are strings, so any ordering
    /// done in SQL is textual.
    /// </summary>
    public string DateDebut { get; set; }
    public string DateFin { get; set; }
}
