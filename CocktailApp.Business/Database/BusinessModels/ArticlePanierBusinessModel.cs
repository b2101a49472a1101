/*
 * Exposes static pass-through operations on ArticlePanierEntity records, each taking a database
 * file path and handing it, with the other arguments, to the shared ArticlePanierDAO.Instance. No
 * state is kept here, so every call reaches the DAO afresh, and callers must pass the same file
 * path each time to work on the same store. Results come back exactly as the DAO returns them.
 * DeleteAll is the only method that adds a step: it follows the delete with ResetAutoIncrement on
 * the same file.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticlePanierBusinessModel
    {
        /// <summary>
        /// forceMigration is passed on untouched; what it changes is decided inside the DAO, not
        /// here.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticlePanierDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ArticlePanierEntity Get(string databasefile, int id)
        {
            return ArticlePanierDAO.Instance.Get(databasefile, id);
        }

        public static List<ArticlePanierEntity> GetAll(string databasefile)
        {
            return ArticlePanierDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ArticlePanierEntity item)
        {
            return ArticlePanierDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ArticlePanierEntity> items)
        {
            return ArticlePanierDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ArticlePanierEntity item)
        {
            return ArticlePanierDAO.Instance.InsertOrReplace(databasefile, item);
        }
        
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticlePanierEntity> items)
        {
            return ArticlePanierDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ArticlePanierEntity item)
        {
            return ArticlePanierDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ArticlePanierEntity> items)
        {
            return ArticlePanierDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return ArticlePanierDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// This overload is chosen when a sequence of ids is passed; the elements are typed object,
        /// so the ids reach the DAO with no conversion or checking in this class.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticlePanierDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            // The delete runs first and its result is kept, so the value returned to the caller
            // comes from DeleteAll and not from the reset.
            var result = ArticlePanierDAO.Instance.DeleteAll(databasefile);
            // The reset runs only after the delete, against the same file; if DeleteAll throws,
            // this line is never reached.
            ArticlePanierDAO.Instance.ResetAutoIncrement(databasefile);
            return result;
        }

        public static int Count(string databasefile)
        {
            return ArticlePanierDAO.Instance.Count(databasefile);
        }

        /// <summary>
        /// This returns a list rather than a single entity; codeArticle is passed through as an
        /// int, and the matching rule lives in the DAO.
        /// </summary>
        public static List<ArticlePanierEntity> GetAllByCodeArticle(string databasefile, int codeArticle)
        {
            return ArticlePanierDAO.Instance.GetAllByCodeArticle(databasefile, codeArticle);
        }
    }
}
