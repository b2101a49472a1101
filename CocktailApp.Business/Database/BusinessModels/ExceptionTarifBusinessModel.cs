/*
 * Exposes persistence operations for ExceptionTarifEntity records as static methods, each
 * forwarding its arguments unchanged to DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance
 * and returning that object's result. No state is held here; the database file path is passed on
 * every call, so one caller can target different files without any setup on this class. Nothing is
 * validated, caught or retried, so null arguments and any exception from the data-access object
 * reach the caller as is. Because static members of a generic type exist once per constructed
 * type, this class shares its DAO object only with other code using the same two type arguments.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ExceptionTarifBusinessModel
    {
        /// <summary>
        /// Returns nothing, so a caller cannot tell from this call whether a table was created or
        /// migrated; what forceMigration changes is decided entirely by the data-access object.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ExceptionTarifEntity Get(string databasefile, int id)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.Get(databasefile, id);
        }

        public static List<ExceptionTarifEntity> GetAll(string databasefile)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ExceptionTarifEntity item)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ExceptionTarifEntity> items)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, ExceptionTarifEntity item)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ExceptionTarifEntity> items)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ExceptionTarifEntity item)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ExceptionTarifEntity> items)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.UpdateAll(databasefile, items);
        }
        /// <summary>
        /// Overload resolution picks this version for a single int key, e.g. Delete(file, 7); the
        /// int result is the data-access object's, passed back untouched.
        /// </summary>
        public static int Delete(string databasefile, int id)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Keys must already be typed as objects: a List&lt;int&gt; does not convert to
        /// IEnumerable&lt;object&gt; because generic variance only applies to reference types, so
        /// callers box first, e.g. ids.Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// The client filter is applied by the data-access object, not here, so matching and
        /// ordering rules live there; the list comes back without any extra processing.
        /// </summary>
        public static List<ExceptionTarifEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            return DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>.Instance.GetAllByCodeClient(databasefile, codeClient);
        }

    }
}
