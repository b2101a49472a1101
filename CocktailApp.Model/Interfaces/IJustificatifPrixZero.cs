using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "justificatif_prix_zero", justification des gratuites
    /// </summary>
    public interface IJustificatifPrixZero
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeJustificatifPrixZero"
        /// </summary>
        string CodeJustificatifPrixZero { get; set; }
        /// <summary>
        /// "Libelle"
        /// </summary>
        string Libelle { get; set; }
        /// <summary>
        /// "MiseAJourStock"
        /// </summary>
        string MiseAJourStock { get; set; }
        /// <summary>
        /// "MiseAJourStat"
        /// </summary>
        string MiseAJourStat { get; set; }
        /// <summary>
        /// "ImpacteMarge"
        /// </summary>
        string ImpacteMarge { get; set; }
        /// <summary>
        /// "ImpacteDroits"
        /// </summary>
        string ImpacteDroits { get; set; }
        /// <summary>
        /// "ImpacteVignetteSS"
        /// </summary>
        string ImpacteVignetteSS { get; set; }
        /// <summary>
        /// "ImpacteConsigne"
        /// </summary>
        string ImpacteConsigne { get; set; }
        /// <summary>
        /// "ImpacteRemise"
        /// </summary>
        string ImpacteRemise { get; set; }
        /// <summary>
        /// "Personnalisable"
        /// </summary>
        string Personnalisable { get; set; }
        /// <summary>
        /// "AutoriseNomade"
        /// </summary>
        string AutoriseNomade { get; set; }
        /// <summary>
        /// "DemandeMotdePasse"
        /// </summary>
        string DemandeMotdePasse { get; set; }
		#endregion

    }
}
