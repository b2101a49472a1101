/*
 * Gives static access to ParametreEntity storage by forwarding every call, with its arguments
 * unchanged, to the ParametreDAO singleton and returning its result. The class holds no state, so
 * the databasefile passed on each call alone chooses the target database. It offers only the
 * generic read, write and delete operations, with no entity-specific lookup.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ParametreBusinessModel
    {
        #region Méthodes génériques

        /// <summary>
        /// forceMigration is passed straight through; what happens to an existing table is decided
        /// by the DAO.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ParametreDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// Only the integer id is used as key; the no-match result comes from the DAO as is.
        /// </summary>
        public static ParametreEntity Get(string databasefile, int id)
        {
            return ParametreDAO.Instance.Get(databasefile, id);
        }

        public static List<ParametreEntity> GetAll(string databasefile)
        {
            return ParametreDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ParametreEntity item)
        {
            return ParametreDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ParametreEntity> items)
        {
            return ParametreDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ParametreEntity item)
        {
            return ParametreDAO.Instance.InsertOrReplace(databasefile, item);
        }

        /// <summary>
        /// items reaches the DAO unenumerated, so a deferred LINQ query is evaluated there, not
        /// here.
        /// </summary>
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ParametreEntity> items)
        {
            return ParametreDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ParametreEntity item)
        {
            return ParametreDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ParametreEntity> items)
        {
            return ParametreDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return ParametreDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Because value types are not covariant, an IEnumerable&lt;int&gt; cannot be passed
        /// directly; box each key to object before calling.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ParametreDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return ParametreDAO.Instance.DeleteAll(databasefile);
        }

        #endregion
    }
}
