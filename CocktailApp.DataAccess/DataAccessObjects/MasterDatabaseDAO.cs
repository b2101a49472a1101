/*
 * Ties MasterDatabaseEntity to DAOBase and adds no queries of its own.
 */
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class MasterDatabaseDAO : DAOBase<MasterDatabaseDAO, MasterDatabaseEntity>
    {
    }
}
