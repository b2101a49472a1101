/*
 * Empty abstract base that every DTO in this folder derives from.
 */
namespace CocktailApp.Model.DataTransferObjects
{
    public abstract class DTOBase
    {
    }
}
