/*
 * Holds the result of an article price calculation: tax amounts, duties, deposit, the promotion or
 * quantity discount applied, and any free lines.
 */
using System.Collections.Generic;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.Models
{
    // Prix d'un article calculé par Chiffrage.CalculePrixArticle (montants par unité de consommation)
    public class PrixArticle
    {
        /// <summary>
        /// HT excludes tax and TTC includes it; TauxTva is the VAT rate.
        /// </summary>
        public decimal PrixVenteHT { get; set; }

        public decimal PrixVenteTTC { get; set; }

        public decimal TauxTva { get; set; }

        public decimal MontantDroitsInclus { get; set; }

        public decimal MontantDroitsExclus { get; set; }

        public decimal MontantVignetteSS { get; set; }

        public decimal MontantConsigne { get; set; }

        // "P" promotion, "Q" remise quantitative, "T" sinon
        public string TypePrix { get; set; }

        public IPromotion Promotion { get; set; }

        public IRemiseQuantitative RemiseQuantitative { get; set; }

        public IMiseEnAvant MiseEnAvantPromotion { get; set; }

        public IMiseEnAvant MiseEnAvantRemiseQuantitative { get; set; }

        public decimal QuantiteCum { get; set; }

        public decimal QuantiteConso { get; set; }

        /// <summary>
        /// Free article lines that come with this price; null until assigned.
        /// </summary>
        public List<IArticleDonne> LignesDonnees { get; set; }
    }
}
