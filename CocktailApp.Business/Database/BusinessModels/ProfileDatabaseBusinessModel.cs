/*
 * Wraps the ProfileDatabaseDAO singleton with static methods for ProfileDatabaseEntity rows and
 * for the connection behind a database file. Every method forwards its arguments unchanged and
 * returns what the DAO returns. CloseConnection, BeginTransaction, Commit and Rollback take only
 * the file path, so that string is the sole link between a begin and its later commit or rollback.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ProfileDatabaseBusinessModel
    {
        #region Méthodes génériques

        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ProfileDatabaseDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// Fetches by integer id; the result for a missing id is left to the DAO.
        /// </summary>
        public static ProfileDatabaseEntity Get(string databasefile, int id)
        {
            return ProfileDatabaseDAO.Instance.Get(databasefile, id);
        }

        public static int Insert(string databasefile, ProfileDatabaseEntity item)
        {
            return ProfileDatabaseDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertOrReplace(string databasefile, ProfileDatabaseEntity item)
        {
            return ProfileDatabaseDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int Update(string databasefile, ProfileDatabaseEntity item)
        {
            return ProfileDatabaseDAO.Instance.Update(databasefile, item);
        }

        public static int Delete(string databasefile, int id)
        {
            return ProfileDatabaseDAO.Instance.Delete(databasefile, id);
        }

        public static void CloseConnection(string databasefile)
        {
            ProfileDatabaseDAO.Instance.CloseConnection(databasefile);
        }

        /// <summary>
        /// Nothing here returns a transaction handle, so Commit or Rollback must be called with the
        /// same databasefile path to reach this transaction.
        /// </summary>
        public static void BeginTransaction(string databasefile)
        {
            ProfileDatabaseDAO.Instance.BeginTransaction(databasefile);
        }

        public static void Commit(string databasefile)
        {
            ProfileDatabaseDAO.Instance.Commit(databasefile);
        }

        public static void Rollback(string databasefile)
        {
            ProfileDatabaseDAO.Instance.Rollback(databasefile);
        }
        #endregion
    }
}
