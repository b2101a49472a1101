/*
 * Holds one filter state for an article list. For each criterion it keeps the available choices or
 * range and the current pick, plus a promotions-only flag. The copy constructor lets a caller
 * change a duplicate's picks and ranges without changing the source.
 */
using CocktailApp.Model.Interfaces;
using System.Collections.Generic;

namespace CocktailApp.Models
{
    // Les valeurs de filtre possibles d'une liste d'articles et celles choisies.
    public class FiltreArticle
    {
        public FiltreArticle()
        {
        }

        /// <summary>
        /// Shallow copy: lists and selected objects are shared with the source, so changing a
        /// list's contents shows in both. Reassigning a property or changing a range number affects
        /// only the copy. A null argument throws NullReferenceException.
        /// </summary>
        public FiltreArticle(FiltreArticle filtreArticle)
        {
            this.RgptFamilles = filtreArticle.RgptFamilles;
            this.RgptFamilleSelected = filtreArticle.RgptFamilleSelected;
            this.Familles = filtreArticle.Familles;
            this.FamilleSelected = filtreArticle.FamilleSelected;
            this.VolumeAlcoolMin = filtreArticle.VolumeAlcoolMin;
            this.VolumeAlcoolLower = filtreArticle.VolumeAlcoolLower;
            this.VolumeAlcoolMax = filtreArticle.VolumeAlcoolMax;
            this.VolumeAlcoolUpper = filtreArticle.VolumeAlcoolUpper;
            this.ContenanceMin = filtreArticle.ContenanceMin;
            this.ContenanceLower = filtreArticle.ContenanceLower;
            this.ContenanceMax = filtreArticle.ContenanceMax;
            this.ContenanceUpper = filtreArticle.ContenanceUpper;
            this.Couleurs = filtreArticle.Couleurs;
            this.CouleurSelected = filtreArticle.CouleurSelected;
            this.Millesimes = filtreArticle.Millesimes;
            this.MillesimeSelected = filtreArticle.MillesimeSelected;
            this.PromotionsUniquement = filtreArticle.PromotionsUniquement;
        }

        /// <summary>
        /// Null until assigned; the parameterless constructor creates no lists.
        /// </summary>
        public List<IRegroupementFamille> RgptFamilles { get; set; }

        public IRegroupementFamille RgptFamilleSelected { get; set; }

        public List<IFamille> Familles { get; set; }

        public IFamille FamilleSelected { get; set; }

        public decimal VolumeAlcoolMin { get; set; }

        public decimal VolumeAlcoolLower { get; set; }

        public decimal VolumeAlcoolMax { get; set; }

        public decimal VolumeAlcoolUpper { get; set; }

        public decimal ContenanceMin { get; set; }

        public decimal ContenanceLower { get; set; }

        public decimal ContenanceMax { get; set; }

        public decimal ContenanceUpper { get; set; }

        public List<Couleur> Couleurs { get; set; }

        public Couleur CouleurSelected { get; set; }

        public List<Millesime> Millesimes { get; set; }

        public Millesime MillesimeSelected { get; set; }

        public bool PromotionsUniquement { get; set; }
    }
}
