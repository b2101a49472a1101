/*
 * Lists transfer data kinds as powers of two, so Article | Tarif gives 6.
 */
namespace CocktailApp.Model.Enums
{
    public enum TransfertTypeEnum
    {
        Indefini = 0,
        Societe = 1,
        Article = 2,
        Tarif = 4,
        Client = 8,
        Image = 16,
        Commande = 32
    }
}
