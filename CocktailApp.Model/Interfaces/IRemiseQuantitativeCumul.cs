using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "remise_quantitative_cumul", **doublon (car la table remise_quantitative_cumul a été crée suite à une evolution)
    /// </summary>
    public interface IRemiseQuantitativeCumul
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
        /// <summary>
        /// "CodeRemiseQuantitative"
        /// </summary>
        int CodeRemiseQuantitative { get; set; }
        /// <summary>
        /// "Quantite"
        /// </summary>
        decimal Quantite { get; set; }
		#endregion

    }
}
