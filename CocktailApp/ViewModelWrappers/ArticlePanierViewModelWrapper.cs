/*
 * Holds one basket line (line number, article, unit, pack size and quantity) for binding, and
 * resolves the unit's short label from the current profile database.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;

namespace CocktailApp.ViewModelWrappers
{
    public class ArticlePanierViewModelWrapper : BaseViewModel, IArticlePanier
    {
        public int Ligne { get; set; }

        public int CodeArticle { get; set; }

        public string Unite { get; set; }

        public int Conditionnement { get; set; }

        public decimal Quantite { get; set; }

        /// <summary>
        /// Looked up again on every read with no caching; null when no unit matches Unite.
        /// </summary>
        public string LibelleCourtUnite => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), Unite)?.LibelleCourt;
    }
}
