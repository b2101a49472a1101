/*
 * Gives the business layer static access to article-client records by forwarding each call and its
 * arguments to the shared ArticleClientDAO.Instance and returning the DAO's result untouched. The
 * class holds no fields, so nothing is kept between calls and the database file path is supplied
 * every time. Compared with the article wrapper, it has no multi-id Get, and its one extra query
 * selects records by codeClient.
 */
using System.Collections.Generic;
using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticleClientBusinessModel
    {
        #region DAO functions

        /// <summary>
        /// forceMigration goes straight to the DAO; callers decide per call whether it is set.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleClientDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static ArticleClientEntity Get(string databasefile, int id)
        {
            return ArticleClientDAO.Instance.Get(databasefile, id);
        }
        public static List<ArticleClientEntity> GetAll(string databasefile)
        {
            return ArticleClientDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, ArticleClientEntity item)
        {
            return ArticleClientDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<ArticleClientEntity> items)
        {
            return ArticleClientDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, ArticleClientEntity item)
        {
            return ArticleClientDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleClientEntity> items)
        {
            return ArticleClientDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, ArticleClientEntity item)
        {
            return ArticleClientDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<ArticleClientEntity> items)
        {
            return ArticleClientDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return ArticleClientDAO.Instance.Delete(databasefile, id);
        }
        /// <summary>
        /// ids are typed as object, so a list of ints must be converted, for example with
        /// Cast&lt;object&gt;(), before it is passed.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleClientDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return ArticleClientDAO.Instance.DeleteAll(databasefile);
        }

        #endregion

		/// <summary>
		/// Returns whatever list the DAO builds for the given codeClient; this layer applies no
		/// further filtering or ordering.
		/// </summary>
		public static List<ArticleClientEntity> GetAllByCodeClient(string databasefile, int codeClient)
		{
			return ArticleClientDAO.Instance.GetAllByCodeClient(databasefile, codeClient);
		}
    }
}
