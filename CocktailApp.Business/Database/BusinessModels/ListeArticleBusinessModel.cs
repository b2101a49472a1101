/*
 * Exposes create, read, write and delete operations for ListeArticleEntity records as static
 * methods. Each method passes the call, with its database file path, straight to the shared
 * ListeArticleDAO.Instance and returns that call's result unchanged. No state is kept here, so the
 * database file is chosen anew on every call, and two calls may target different files. This layer
 * adds no checks, ordering or transactions, and any precondition, such as the table existing, is
 * left to the DAO.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// Declared as a plain class rather than a static one, so it can be instantiated, though every
    /// member is static and is reached through the type name.
    /// </summary>
    public class ListeArticleBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ListeArticleDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ListeArticleEntity Get(string databasefile, int id)
        {
            return ListeArticleDAO.Instance.Get(databasefile, id);
        }

        public static List<ListeArticleEntity> GetAll(string databasefile)
        {
            return ListeArticleDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ListeArticleEntity item)
        {
            return ListeArticleDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ListeArticleEntity> items)
        {
            return ListeArticleDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ListeArticleEntity item)
        {
            return ListeArticleDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ListeArticleEntity> items)
        {
            return ListeArticleDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ListeArticleEntity item)
        {
            return ListeArticleDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ListeArticleEntity> items)
        {
            return ListeArticleDAO.Instance.UpdateAll(databasefile, items);
        }

        /// <summary>
        /// Keys are taken as object, so the sequence is not limited to int ids. Because generic
        /// variance does not cover value types, a List&lt;int&gt; will not bind to this overload
        /// without first being converted, for example with Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ListeArticleDAO.Instance.Delete(databasefile, ids);
        }

        public static int Delete(string databasefile, int id)
        {
            return ListeArticleDAO.Instance.Delete(databasefile, id);
        }

        public static int DeleteAll(string databasefile)
        {
            return ListeArticleDAO.Instance.DeleteAll(databasefile);
        }
    }
}
