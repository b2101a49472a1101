/*
 * Describes an order header: client, warehouse, status, per-rate and overall amounts, and
 * validation, transfer and integration details.
 */
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    public interface ICommande
    {
        int Code { get; set; }
        int CodeClient { get; set; }
        int CodeEntrepot { get; set; }
        /// <summary>
        /// Typed as CommandeStatutEnum, so an implementation that never sets it reports EnCours,
        /// the 0 member.
        /// </summary>
        CommandeStatutEnum Statut { get; set; }
        /// <summary>
        /// Up to five VAT rates are held; each amount family below (Marchandise, DroitsExclus, HT,
        /// Tva, TTC) has slots numbered 1 to 5 like these rates, plus one unnumbered member.
        /// </summary>
        decimal TauxTva1 { get; set; }
        decimal TauxTva2 { get; set; }
        decimal TauxTva3 { get; set; }
        decimal TauxTva4 { get; set; }
        decimal TauxTva5 { get; set; }
        decimal MontantMarchandise1 { get; set; }
        decimal MontantMarchandise2 { get; set; }
        decimal MontantMarchandise3 { get; set; }
        decimal MontantMarchandise4 { get; set; }
        decimal MontantMarchandise5 { get; set; }
        decimal MontantMarchandise { get; set; }
        decimal MontantDroitsExclus1 { get; set; }
        decimal MontantDroitsExclus2 { get; set; }
        decimal MontantDroitsExclus3 { get; set; }
        decimal MontantDroitsExclus4 { get; set; }
        decimal MontantDroitsExclus5 { get; set; }
        decimal MontantDroitsExclus { get; set; }
        /// <summary>
        /// Vignette, invoicing fees, carriage and deposit amounts have no per-rate split, only a
        /// single value each.
        /// </summary>
        decimal MontantVignetteSS { get; set; }
        decimal MontantFraisFacturation { get; set; }
        decimal MontantFraisPort { get; set; }
        decimal MontantHT1 { get; set; }
        decimal MontantHT2 { get; set; }
        decimal MontantHT3 { get; set; }
        decimal MontantHT4 { get; set; }
        decimal MontantHT5 { get; set; }
        decimal MontantHT { get; set; }
        decimal MontantTva1 { get; set; }
        decimal MontantTva2 { get; set; }
        decimal MontantTva3 { get; set; }
        decimal MontantTva4 { get; set; }
        decimal MontantTva5 { get; set; }
        decimal MontantTva { get; set; }
        decimal MontantTTC1 { get; set; }
        decimal MontantTTC2 { get; set; }
        decimal MontantTTC3 { get; set; }
        decimal MontantTTC4 { get; set; }
        decimal MontantTTC5 { get; set; }
        decimal MontantTTC { get; set; }
        decimal MontantConsigne { get; set; }
        decimal MontantTotal { get; set; }
        /// <summary>
        /// Validation and transfer dates are strings, so any date comparison requires parsing
        /// first.
        /// </summary>
        string DateValidation { get; set; }
        string DateTransfert { get; set; }
        int CodeIntegration { get; set; }
    }
}
