/*
 * Describes one invoice line with its NumeroBL, article designations, unit, quantity, unit prices,
 * VAT, packaging, duty and vignette amounts.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IFactureLigne
    {
        /// <summary>
        /// Unlike ICommandeLigne, lines are keyed by CodeFacture and NumeroLigne with no Code of
        /// their own, and they carry designation text themselves besides CodeArticle.
        /// </summary>
        int CodeFacture { get; set; }
        int NumeroLigne { get; set; }
        int NumeroBL { get; set; }
        string TypeLigne { get; set; }
        int CodeArticle { get; set; }
        string DesignationArticle { get; set; }
        string DesignationComplementaireArticle { get; set; }
        string Unite { get; set; }
        int Conditionnement { get; set; }
        decimal Quantite { get; set; }
        decimal PrixUnitaireHT { get; set; }
        decimal PrixUnitaireTTC { get; set; }
        decimal TauxTva { get; set; }
        int CodeEmballage { get; set; }
        string LibelleEmballage { get; set; }
        decimal PrixEmballage { get; set; }
        string CodeJustificatifPrixZero { get; set; }
        decimal MontantDroits { get; set; }
        decimal MontantVignetteSS { get; set; }
    }
}
