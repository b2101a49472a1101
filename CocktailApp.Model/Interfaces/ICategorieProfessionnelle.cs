/*
 * Names a professional category and links it to an invoicing-fee code.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface ICategorieProfessionnelle
    {
        int Code { get; set; }
        string Libelle { get; set; }
        int CodeFraisFacturation { get; set; }
    }
}
