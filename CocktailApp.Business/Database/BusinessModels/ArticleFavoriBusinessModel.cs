/*
 * Forwards favourite-article persistence calls from the business layer to the shared
 * ArticleFavoriDAO.Instance, passing each argument unchanged and returning the DAO's result. The
 * class is static with no fields, so every call stands alone and names its own database file.
 * Besides the generic create, read, write and delete wrappers, it adds one single-record lookup
 * keyed by codeArticle, codeClient and typeFavori.
 */
using System.Collections.Generic;
using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticleFavoriBusinessModel
    {
        #region DAO functions

        /// <summary>
        /// forceMigration is passed through untouched; this class never sets it itself.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleFavoriDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static ArticleFavoriEntity Get(string databasefile, int id)
        {
            return ArticleFavoriDAO.Instance.Get(databasefile, id);
        }
        public static List<ArticleFavoriEntity> GetAll(string databasefile)
        {
            return ArticleFavoriDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, ArticleFavoriEntity item)
        {
            return ArticleFavoriDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<ArticleFavoriEntity> items)
        {
            return ArticleFavoriDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, ArticleFavoriEntity item)
        {
            return ArticleFavoriDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleFavoriEntity> items)
        {
            return ArticleFavoriDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, ArticleFavoriEntity item)
        {
            return ArticleFavoriDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<ArticleFavoriEntity> items)
        {
            return ArticleFavoriDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return ArticleFavoriDAO.Instance.Delete(databasefile, id);
        }
        /// <summary>
        /// Like the other wrappers, ids here are IEnumerable&lt;object&gt;, so an int list must be
        /// converted first.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleFavoriDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return ArticleFavoriDAO.Instance.DeleteAll(databasefile);
        }

        #endregion

		/// <summary>
		/// Returns one ArticleFavoriEntity rather than a list, so whatever the DAO does on no match
		/// or several matches is what the caller gets. typeFavori is forwarded as the exact string
		/// given.
		/// </summary>
		public static ArticleFavoriEntity GetByCodeArticleAndCodeClientAndTypeFavori(string databasefile, int codeArticle, int codeClient, string typeFavori)
		{
			return ArticleFavoriDAO.Instance.GetByCodeArticleAndCodeClientAndTypeFavori(databasefile, codeArticle, codeClient, typeFavori);
		}
    }
}
