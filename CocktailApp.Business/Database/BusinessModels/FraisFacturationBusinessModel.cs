/*
 * Exposes the stored FraisFacturationEntity records to the business layer as a set of static
 * calls, each of which forwards its arguments unchanged to DAOBase<FraisFacturationDAO,
 * FraisFacturationEntity>.Instance and hands back that call's result untouched. The class holds no
 * fields, so nothing is kept between calls, and the database file path travels with every call to
 * choose which file each operation works on. Return values, exceptions and the behaviour on null
 * or empty input all come from the DAO, since nothing here checks them.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class FraisFacturationBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            // CreateTable returns nothing, so callers get no sign from this method of whether a
            // table was created or migrated; the forceMigration flag is passed straight through.
            DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        public static FraisFacturationEntity Get(string databasefile, int id)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.Get(databasefile, id);
        }

        public static List<FraisFacturationEntity> GetAll(string databasefile)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, FraisFacturationEntity item)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<FraisFacturationEntity> items)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, FraisFacturationEntity item)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<FraisFacturationEntity> items)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, FraisFacturationEntity item)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<FraisFacturationEntity> items)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// This overload is separate from the int one above because a List&lt;int&gt; will not
        /// convert to IEnumerable&lt;object&gt;: generic variance does not apply to value types, so
        /// int keys must be boxed first, for example with ids.Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<FraisFacturationDAO, FraisFacturationEntity>.Instance.DeleteAll(databasefile);
        }
    }
}
