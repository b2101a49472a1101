using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "regroupement_article", Ensemble des articles par rubrique pour la construction du catalogue.
    /// </summary>
    public interface IRegroupementArticle
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "Libelle"
        /// </summary>
        string Libelle { get; set; }
        /// <summary>
        /// "CodeParent"
        /// </summary>
        int CodeParent { get; set; }
        /// <summary>
        /// "Ordre"
        /// </summary>
        int Ordre { get; set; }
        /// <summary>
        /// "Type"
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "DateDebut"
        /// </summary>
        string DateDebut { get; set; }
        /// <summary>
        /// "DateFin"
        /// </summary>
        string DateFin { get; set; }
		#endregion

    }
}
