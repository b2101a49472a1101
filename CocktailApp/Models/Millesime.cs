/*
 * A vintage choice holding a year and its display label.
 */
namespace CocktailApp.Models
{
    public class Millesime
    {
        public int Annee { get; set; }

        public string Libelle { get; set; }
    }
}
