/*
 * Empty abstract base that every entity class here derives from. It adds no members and no
 * columns.
 */
namespace CocktailApp.Model.Entities;

public abstract class EntityBase
{
}
