using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.Models
{
    // Article donné (gratuit) par une promotion ou une remise quantitative, rendu par Chiffrage.CalculePrixArticle
    public class ArticleDonne : IArticleDonne
    {
        public int CodeArticle { get; set; }

        public string Unite { get; set; }

        public int Conditionnement { get; set; }

        public decimal Quantite { get; set; }

        /// <summary>
        /// TypeDonne and CodeJustificatifPrixZero are free strings, and no allowed values are
        /// enforced here.
        /// </summary>
        public string TypeDonne { get; set; }

        public int CodePromotion { get; set; }

        public int CodeRemiseQuantitative { get; set; }

        public int CodeListeArticle { get; set; }

        public string CodeJustificatifPrixZero { get; set; }
    }
}
