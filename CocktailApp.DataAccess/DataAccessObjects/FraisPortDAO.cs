/*
 * Uses only DAOBase's generic CRUD and migration for FraisPortEntity.
 */
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class FraisPortDAO : DAOBase<FraisPortDAO, FraisPortEntity>
    {
    }
}
