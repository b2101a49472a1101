using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "regroupement_famille"
    /// </summary>
    public interface IRegroupementFamille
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
        /// "ConditionsSpecifiquesClient"
        /// </summary>
        string ConditionsSpecifiquesClient { get; set; }
        /// <summary>
        /// "AfficheFamilles"
        /// </summary>
        string AfficheFamilles { get; set; }
		#endregion

    }
}
