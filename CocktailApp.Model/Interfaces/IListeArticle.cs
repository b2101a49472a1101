using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "liste_article", **doublon (car la table liste_article_entete a été crée suite à une evolution)
    /// </summary>
    public interface IListeArticle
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
        /// "Type"
        /// </summary>
        string Type { get; set; }
		#endregion

    }
}
