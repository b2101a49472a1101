using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "marche_article", Détail des articles appartenant à un marché et des prix d'achat de cet article dans le marché
    /// </summary>
    public interface IMarcheArticle
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeMarche"
        /// </summary>
        int CodeMarche { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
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
		#endregion

    }
}
