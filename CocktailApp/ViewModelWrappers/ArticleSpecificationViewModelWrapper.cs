using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using Xamarin.Forms;

namespace CocktailApp.ViewModelWrappers
{
    // Les spécifications d'un article (fiche produit) : les colonnes de IArticleSpecification et la couleur du texte
    // où elles s'affichent. La taille ("12px") est celle d'un rendu HTML ; les libellés de la fiche gardent la leur.
    public class ArticleSpecificationViewModelWrapper : ArticleSpecificationEntity
    {
        public ArticleSpecificationViewModelWrapper()
        {
        }

        /// <summary>
        /// The base constructor copies the specification columns. TextColor has no setter, so this
        /// is the only place it is set.
        /// </summary>
        public ArticleSpecificationViewModelWrapper(IArticleSpecification articleSpecification, Color textColor, string fontSize) : base(articleSpecification)
        {
            TextColor = textColor;
        }

        public Color TextColor { get; }
    }
}
