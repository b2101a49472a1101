using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "frais_facturation", frais de facturation depend du montant total d'une facture, ce sont les anciens frais de gestion
    /// </summary>
    public interface IFraisFacturation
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
        /// "MontantFactureDebut1"
        /// </summary>
        decimal MontantFactureDebut1 { get; set; }
        /// <summary>
        /// "MontantFactureFin1"
        /// </summary>
        decimal MontantFactureFin1 { get; set; }
        /// <summary>
        /// "MontantFrais1"
        /// </summary>
        decimal MontantFrais1 { get; set; }
        /// <summary>
        /// "MontantFactureDebut2"
        /// </summary>
        decimal MontantFactureDebut2 { get; set; }
        /// <summary>
        /// "MontantFactureFin2"
        /// </summary>
        decimal MontantFactureFin2 { get; set; }
        /// <summary>
        /// "MontantFrais2"
        /// </summary>
        decimal MontantFrais2 { get; set; }
        /// <summary>
        /// "MontantFactureDebut3"
        /// </summary>
        decimal MontantFactureDebut3 { get; set; }
        /// <summary>
        /// "MontantFactureFin3"
        /// </summary>
        decimal MontantFactureFin3 { get; set; }
        /// <summary>
        /// "MontantFrais3"
        /// </summary>
        decimal MontantFrais3 { get; set; }
        /// <summary>
        /// "MontantFactureDebut4"
        /// </summary>
        decimal MontantFactureDebut4 { get; set; }
        /// <summary>
        /// "MontantFactureFin4"
        /// </summary>
        decimal MontantFactureFin4 { get; set; }
        /// <summary>
        /// "MontantFrais4"
        /// </summary>
        decimal MontantFrais4 { get; set; }
        /// <summary>
        /// "MontantFactureDebut5"
        /// </summary>
        decimal MontantFactureDebut5 { get; set; }
        /// <summary>
        /// "MontantFactureFin5"
        /// </summary>
        decimal MontantFactureFin5 { get; set; }
        /// <summary>
        /// "MontantFrais5"
        /// </summary>
        decimal MontantFrais5 { get; set; }
		#endregion

    }
}
