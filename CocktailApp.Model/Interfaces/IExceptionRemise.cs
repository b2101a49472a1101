/*
 * Marks a discount exception by type, keyed to an article, family, family grouping, client or
 * professional category code.
 */
using System;

namespace CocktailApp.Model.Interfaces
{
    public interface IExceptionRemise
    {
        int Code { get; set; }
        string Type { get; set; }
        int CodeArticle { get; set; }
        int CodeFamille { get; set; }
        int CodeRegroupementFamille { get; set; }
        int CodeClient { get; set; }
        int CodeCategorieProfessionnelle { get; set; }
    }
}
