/*
 * Describes one order line: article, unit, Conditionnement, quantity, VAT rate, prices and
 * per-line amounts.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface ICommandeLigne
    {
        int Code { get; set; }
        int CodeCommande { get; set; }
        int CodeLigne { get; set; }
        int CodeArticle { get; set; }
        string Unite { get; set; }
        int Conditionnement { get; set; }
        decimal Quantite { get; set; }
        decimal TauxTva { get; set; }
        decimal PrixVenteHT { get; set; }
        decimal PrixVenteTTC { get; set; }
        decimal MontantDroitsInclus { get; set; }
        decimal MontantDroitsExclus { get; set; }
        decimal MontantVignetteSS { get; set; }
        decimal MontantConsigne { get; set; }
        /// <summary>
        /// CodeJustificatifPrixZero appears too on IArticleDonne and IFactureLigne, with the same
        /// string type.
        /// </summary>
        string CodeJustificatifPrixZero { get; set; }
        bool IsLigneDonnee { get; set; }
    }
}
