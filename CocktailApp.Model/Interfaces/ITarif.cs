using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "tarif", **doublon (car la table tarif a été crée suite à une evolution)
    /// </summary>
    public interface ITarif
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
        /// "TarifOuvert"
        /// </summary>
        string TarifOuvert { get; set; }
        /// <summary>
        /// "Arrondi"
        /// </summary>
        string Arrondi { get; set; }
        /// <summary>
        /// "CodeFraisPort"
        /// </summary>
        int CodeFraisPort { get; set; }
        /// <summary>
        /// "DroitsInclus"
        /// </summary>
        string DroitsInclus { get; set; }
        /// <summary>
        /// "TarifHtTtc"
        /// </summary>
        string TarifHtTtc { get; set; }
		#endregion

    }
}
