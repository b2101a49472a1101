using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "prix_special", Prix special d'un article pour un client déterminé
    /// </summary>
    public interface IPrixSpecial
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
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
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
        /// "PrixVenteVigueur"
        /// </summary>
        decimal PrixVenteVigueur { get; set; }
        /// <summary>
        /// "PrixVenteFutur"
        /// </summary>
        decimal PrixVenteFutur { get; set; }
        /// <summary>
        /// "AnneeDebut"
        /// </summary>
        int AnneeDebut { get; set; }
        /// <summary>
        /// "MoisDebut"
        /// </summary>
        int MoisDebut { get; set; }
        /// <summary>
        /// "JourDebut"
        /// </summary>
        int JourDebut { get; set; }
        /// <summary>
        /// "AnneeFin"
        /// </summary>
        int AnneeFin { get; set; }
        /// <summary>
        /// "MoisFin"
        /// </summary>
        int MoisFin { get; set; }
        /// <summary>
        /// "JourFin"
        /// </summary>
        int JourFin { get; set; }
		#endregion

    }
}
