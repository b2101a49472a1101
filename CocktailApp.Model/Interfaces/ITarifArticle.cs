using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "tarif_article", Detail des prix de chaque article dans chacun des tarifs
    /// </summary>
    public interface ITarifArticle
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "AnneeFutur"
        /// </summary>
        int AnneeFutur { get; set; }
        /// <summary>
        /// "MoisFutur"
        /// </summary>
        int MoisFutur { get; set; }
        /// <summary>
        /// "JourFutur"
        /// </summary>
        int JourFutur { get; set; }
        /// <summary>
        /// "PrixVenteHTVigueur"
        /// </summary>
        decimal PrixVenteHTVigueur { get; set; }
        /// <summary>
        /// "PrixVenteTTCVigueur"
        /// </summary>
        decimal PrixVenteTTCVigueur { get; set; }
        /// <summary>
        /// "PrixVenteHTFutur"
        /// </summary>
        decimal PrixVenteHTFutur { get; set; }
        /// <summary>
        /// "PrixVenteTTCFutur"
        /// </summary>
        decimal PrixVenteTTCFutur { get; set; }
		#endregion

    }
}
