/*
 * Wraps MasterDatabaseDAO.Instance in static methods for MasterDatabaseEntity rows, passing each
 * database file path and argument through and returning the DAO's result. Only single-item
 * operations are offered, with no list or batch methods. CloseConnection is the one call here that
 * deals with connection handling.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class MasterDatabaseBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            MasterDatabaseDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static MasterDatabaseEntity Get(string databasefile, int id)
        {
            return MasterDatabaseDAO.Instance.Get(databasefile, id);
        }

        public static int Insert(string databasefile, MasterDatabaseEntity item)
        {
            return MasterDatabaseDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertOrReplace(string databasefile, MasterDatabaseEntity item)
        {
            return MasterDatabaseDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int Update(string databasefile, MasterDatabaseEntity item)
        {
            return MasterDatabaseDAO.Instance.Update(databasefile, item);
        }

        public static int Delete(string databasefile, int id)
        {
            return MasterDatabaseDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Takes the file path so the DAO can act on that file's connection alone; nothing in this
        /// class prevents later calls from using the same path.
        /// </summary>
        public static void CloseConnection(string databasefile)
        {
            MasterDatabaseDAO.Instance.CloseConnection(databasefile);
        }
    }
}
