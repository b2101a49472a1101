using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "unite_article", Detail des différentes unités de calcul (Centilitre, Gramme, Kilo, etc ...)
    /// </summary>
    public interface IUniteArticle
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeUniteArticle"
        /// </summary>
        string CodeUniteArticle { get; set; }
        /// <summary>
        /// "Libelle"
        /// </summary>
        string Libelle { get; set; }
        /// <summary>
        /// "LibelleCourt"
        /// </summary>
        string LibelleCourt { get; set; }
        /// <summary>
        /// "Ordre"
        /// </summary>
        int Ordre { get; set; }
        /// <summary>
        /// "Type"
        /// </summary>
        int Type { get; set; }
        /// <summary>
        /// "CalculPrepa"
        /// </summary>
        string CalculPrepa { get; set; }
		#endregion

    }
}
