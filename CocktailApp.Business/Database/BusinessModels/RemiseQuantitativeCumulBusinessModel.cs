/*
 * Exposes RemiseQuantitativeCumulEntity persistence as static methods, each a one-line
 * pass-through to DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance. The
 * class keeps no fields, so any shared state lies behind that Instance. The caller picks the
 * target database on every call through the databasefile argument. Results, including the int
 * values of the write methods, are returned unchanged.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class RemiseQuantitativeCumulBusinessModel
    {
        /// <summary>
        /// Table creation and migration are both left to the DAO. Because this method returns
        /// nothing, a failure can reach the caller only as an exception.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration) {
            DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static RemiseQuantitativeCumulEntity Get(string databasefile, int id) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.Get(databasefile, id);
        }

        public static List<RemiseQuantitativeCumulEntity> GetAll(string databasefile) {
        return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, RemiseQuantitativeCumulEntity item) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<RemiseQuantitativeCumulEntity> items) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.InsertAll(databasefile, items);
        }

        /// <summary>
        /// Insert and InsertOrReplace reach separate DAO methods, and the difference between them
        /// lies entirely in the DAO.
        /// </summary>
        public static int InsertOrReplace(string databasefile, RemiseQuantitativeCumulEntity item) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<RemiseQuantitativeCumulEntity> items) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, RemiseQuantitativeCumulEntity item) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<RemiseQuantitativeCumulEntity> items) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// C# picks this overload when the second argument is an IEnumerable&lt;object&gt;, for
        /// example a List&lt;object&gt; of ids. A List&lt;int&gt; does not convert to
        /// IEnumerable&lt;object&gt;, so integer ids must first be held as objects, or the call
        /// will not compile.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.DeleteAll(databasefile);
        }

         /// <summary>
         /// Passes just the client code to the DAO's GetAllByCodeClient and hands back its list
         /// without filtering it further.
         /// </summary>
         public static List<RemiseQuantitativeCumulEntity> GetAllByCodeClient(string databasefile, int codeClient) {
            return DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>.Instance.GetAllByCodeClient(databasefile, codeClient);
        }
    
    }
}
