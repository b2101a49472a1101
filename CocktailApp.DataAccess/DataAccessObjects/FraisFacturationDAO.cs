/*
 * Uses only DAOBase's generic CRUD and migration for FraisFacturationEntity.
 */
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class FraisFacturationDAO : DAOBase<FraisFacturationDAO, FraisFacturationEntity>
    {
    }
}
