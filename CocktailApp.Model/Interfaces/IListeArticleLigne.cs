using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "liste_article_ligne", **doublon (car la table liste_article_ligne a été crée suite à une evolution)
    /// </summary>
    public interface IListeArticleLigne
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeListeArticle"
        /// </summary>
        int CodeListeArticle { get; set; }
        /// <summary>
        /// "Rang"
        /// </summary>
        int Rang { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "CodeFamille"
        /// </summary>
        int CodeFamille { get; set; }
        /// <summary>
        /// "CodeRegroupementFamille"
        /// </summary>
        int CodeRegroupementFamille { get; set; }
        /// <summary>
        /// "CodeFournisseur"
        /// </summary>
        int CodeFournisseur { get; set; }
        /// <summary>
        /// "CodeRegroupementBoissons"
        /// </summary>
        int CodeRegroupementBoissons { get; set; }
        /// <summary>
        /// "CodeCouleur"
        /// </summary>
        int CodeCouleur { get; set; }
		#endregion

    }
}
