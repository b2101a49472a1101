/*
 * Lists an order's lifecycle states; EnCours is 0, so a defaulted status is EnCours.
 */
namespace CocktailApp.Model.Enums
{
    public enum CommandeStatutEnum
    {
        EnCours = 0,
        Validee = 1,
        Transferee = 2,
        Integree = 3,
        EnErreur = 4,
        NonIntegree = 5,
        Facturee = 6
    }
}
