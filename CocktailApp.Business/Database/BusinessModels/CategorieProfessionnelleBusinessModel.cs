/*
 * Exposes the professional-category records through static methods. Each method passes its
 * arguments unchanged to the same-named method on CategorieProfessionnelleDAO.Instance and returns
 * that call's result as is. The class keeps no state of its own: the database file path travels
 * with every call, so one caller can address different files in turn, and any shared state lives
 * in the single DAO instance. Nothing here checks, converts or catches anything, so null items,
 * empty sequences, unknown ids and any exception raised below reach the caller exactly as the DAO
 * produces them.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class CategorieProfessionnelleBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            // The forceMigration flag is forwarded untouched, and what it changes is decided
            // entirely by the DAO.
            CategorieProfessionnelleDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static CategorieProfessionnelleEntity Get(string databasefile, int id)
        {
            return CategorieProfessionnelleDAO.Instance.Get(databasefile, id);
        }
        public static List<CategorieProfessionnelleEntity> GetAll(string databasefile)
        {
            return CategorieProfessionnelleDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, CategorieProfessionnelleEntity item)
        {
            return CategorieProfessionnelleDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<CategorieProfessionnelleEntity> items)
        {
            return CategorieProfessionnelleDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, CategorieProfessionnelleEntity item)
        {
            return CategorieProfessionnelleDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<CategorieProfessionnelleEntity> items)
        {
            return CategorieProfessionnelleDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, CategorieProfessionnelleEntity item)
        {
            return CategorieProfessionnelleDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<CategorieProfessionnelleEntity> items)
        {
            return CategorieProfessionnelleDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return CategorieProfessionnelleDAO.Instance.Delete(databasefile, id);
        }
        /// <summary>
        /// C# picks this overload over Delete(string, int) by argument type. A List&lt;int&gt; does
        /// not convert to IEnumerable&lt;object&gt;, because variance does not apply to value
        /// types, so int ids must be boxed first, for example with Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return CategorieProfessionnelleDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return CategorieProfessionnelleDAO.Instance.DeleteAll(databasefile);
        }

    }
}
