/*
 * Names a family and links it through CodeRgptFamille to a grouping.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IFamille
    {
        int Code { get; set; }
        string Libelle { get; set; }
        int CodeRgptFamille { get; set; }
    }
}
