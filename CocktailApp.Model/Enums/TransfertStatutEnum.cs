/*
 * Lists transfer states as powers of two; no member has the value 0.
 */
namespace CocktailApp.Model.Enums
{
    public enum TransfertStatutEnum
    {
        Encours = 1,
        Termine = 2,
        Erreur = 4,
        Arrete = 8
    }
}
