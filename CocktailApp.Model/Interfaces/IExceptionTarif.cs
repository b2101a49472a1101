/*
 * Maps a client with family, grouping, beverage-grouping and supplier codes to a tariff code.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IExceptionTarif
    {
        int Code { get; set; }
        int CodeClient { get; set; }
        int CodeFamille { get; set; }
        int CodeRegroupementFamille { get; set; }
        int CodeRegroupementBoissons { get; set; }
        int CodeFournisseur { get; set; }
        int CodeTarif { get; set; }
    }
}
