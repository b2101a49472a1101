/*
 * A colour choice with a numeric code and a display label.
 */
namespace CocktailApp.Models
{
    public class Couleur
    {
        public int Code { get; set; }

        public string Libelle { get; set; }
    }
}
