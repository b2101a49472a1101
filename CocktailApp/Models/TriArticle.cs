/*
 * A closed set of article sort orders with one shared instance per TypeTriArticle value. The
 * private constructor allows no other instances, so callers can compare by reference or switch on
 * TypeTri.
 */
namespace CocktailApp.Models
{
    public class TriArticle
    {
        /// <summary>
        /// Each enum member has exactly one matching static field below; a new sort needs both.
        /// </summary>
        public enum TypeTriArticle { NameAsc, NameDsc, PriceAsc, PriceDsc, Promo, Famille, VolumeAlcoolAsc, VolumeAlcoolDsc, ContenanceAsc, ContenanceDsc, Couleur, MillesimeAsc, MillesimeDsc, Nouveaute }

        /// <summary>
        /// These fields are created in textual order when the type is first used and never
        /// replaced.
        /// </summary>
        public static readonly TriArticle NameAsc = new TriArticle(TypeTriArticle.NameAsc);
        public static readonly TriArticle NameDsc = new TriArticle(TypeTriArticle.NameDsc);
        public static readonly TriArticle PriceAsc = new TriArticle(TypeTriArticle.PriceAsc);
        public static readonly TriArticle PriceDsc = new TriArticle(TypeTriArticle.PriceDsc);
        public static readonly TriArticle Promo = new TriArticle(TypeTriArticle.Promo);
        public static readonly TriArticle Famille = new TriArticle(TypeTriArticle.Famille);
        public static readonly TriArticle VolumeAlcoolAsc = new TriArticle(TypeTriArticle.VolumeAlcoolAsc);
        public static readonly TriArticle VolumeAlcoolDsc = new TriArticle(TypeTriArticle.VolumeAlcoolDsc);
        public static readonly TriArticle ContenanceAsc = new TriArticle(TypeTriArticle.ContenanceAsc);
        public static readonly TriArticle ContenanceDsc = new TriArticle(TypeTriArticle.ContenanceDsc);
        public static readonly TriArticle Couleur = new TriArticle(TypeTriArticle.Couleur);
        public static readonly TriArticle MillesimeAsc = new TriArticle(TypeTriArticle.MillesimeAsc);
        public static readonly TriArticle MillesimeDsc = new TriArticle(TypeTriArticle.MillesimeDsc);
        public static readonly TriArticle Nouveaute = new TriArticle(TypeTriArticle.Nouveaute);

        /// <summary>
        /// Private, so the fourteen static fields are the only instances.
        /// </summary>
        private TriArticle(TypeTriArticle typeTri)
        {
            this.TypeTri = typeTri;
        }

        /// <summary>
        /// Only the constructor writes it, so an instance's sort never changes.
        /// </summary>
        public TypeTriArticle TypeTri { get; private set; }
    }
}
