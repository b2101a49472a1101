using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "marche", Liste des marchés d'une centrale
    /// </summary>
    public interface IMarche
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
        /// "DroitsInclus"
        /// </summary>
        string DroitsInclus { get; set; }
		#endregion

    }
}
