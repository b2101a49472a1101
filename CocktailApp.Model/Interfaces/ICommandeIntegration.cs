/*
 * Pairs an origin code with an integration code under its own Code.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface ICommandeIntegration
    {
        int Code { get; set; }
        int CodeOrigine { get; set; }
        int CodeIntegration { get; set; }
    }
}
