/*
 * Maps one row of the sqlite-net table "UniteArticle". The empty constructor lets sqlite-net build
 * rows it reads back, and the other constructor copies every declared property from an
 * IUniteArticle.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("UniteArticle")]
public class UniteArticleEntity : EntityBase, IUniteArticle
{
    public UniteArticleEntity()
    {
    }

    public UniteArticleEntity(IUniteArticle uniteArticle)
    {
        Code = uniteArticle.Code;
        CodeUniteArticle = uniteArticle.CodeUniteArticle;
        Libelle = uniteArticle.Libelle;
        LibelleCourt = uniteArticle.LibelleCourt;
        Ordre = uniteArticle.Ordre;
        Type = uniteArticle.Type;
        CalculPrepa = uniteArticle.CalculPrepa;
    }

    /// <summary>
    /// There is no AutoIncrement here, so Code must come from the source. Inserting two rows with
    /// the same Code fails on the primary key.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    [Indexed]
    public string CodeUniteArticle { get; set; }
    public string Libelle { get; set; }
    public string LibelleCourt { get; set; }
    public int Ordre { get; set; }
    public int Type { get; set; }
    public string CalculPrepa { get; set; }
}
