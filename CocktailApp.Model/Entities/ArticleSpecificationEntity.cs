/*
 * Holds descriptive text for an article in the ArticleSpecification table, keyed by its own Code
 * and linked through the indexed CodeArticle. The copy constructor fills a row from any
 * IArticleSpecification, and the empty constructor serves sqlite-net when it reads rows.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ArticleSpecification")]
public class ArticleSpecificationEntity : EntityBase, IArticleSpecification
{
    public ArticleSpecificationEntity()
    {
    }

    public ArticleSpecificationEntity(IArticleSpecification articleSpecification)
    {
        Code = articleSpecification.Code;
        SpecificationTechnique = articleSpecification.SpecificationTechnique;
        SpecificationDegustation = articleSpecification.SpecificationDegustation;
        CodeArticle = articleSpecification.CodeArticle;
        Hashtag = articleSpecification.Hashtag;
        DesignationCommerciale1 = articleSpecification.DesignationCommerciale1;
        DesignationCommerciale2 = articleSpecification.DesignationCommerciale2;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string SpecificationTechnique { get; set; }
    public string SpecificationDegustation { get; set; }
    /// <summary>
    /// Indexed but not declared unique, so several specification rows may carry the same
    /// CodeArticle.
    /// </summary>
    [Indexed]
    public int CodeArticle { get; set; }
    public string Hashtag { get; set; }
    public string DesignationCommerciale1 { get; set; }
    public string DesignationCommerciale2 { get; set; }
}
