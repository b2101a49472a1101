/*
 * Holds text specifications for one article: technical and tasting notes, a hashtag and two
 * commercial designations.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IArticleSpecification
    {
        int Code { get; set; }
        string SpecificationTechnique { get; set; }
        string SpecificationDegustation { get; set; }
        int CodeArticle { get; set; }
        string Hashtag { get; set; }
        string DesignationCommerciale1 { get; set; }
        string DesignationCommerciale2 { get; set; }
    }
}
