/*
 * Wraps ArticleSpecificationDAO.Instance in static methods over ArticleSpecificationEntity,
 * forwarding a database file path and each argument unchanged and returning the DAO's result as
 * is. Nothing is cached or checked here, so a null entity, an empty collection or a bad path goes
 * straight to the DAO, and any exception it throws reaches the caller. Unlike the ArticlePanier
 * wrapper, DeleteAll here makes a single call with no auto-increment reset afterwards.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticleSpecificationBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleSpecificationDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ArticleSpecificationEntity Get(string databasefile, int id)
        {
            return ArticleSpecificationDAO.Instance.Get(databasefile, id);
        }

        public static List<ArticleSpecificationEntity> GetAll(string databasefile)
        {
            return ArticleSpecificationDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ArticleSpecificationEntity item)
        {
            return ArticleSpecificationDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ArticleSpecificationEntity> items)
        {
            return ArticleSpecificationDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ArticleSpecificationEntity item)
        {
            return ArticleSpecificationDAO.Instance.InsertOrReplace(databasefile, item);
        }
        
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleSpecificationEntity> items)
        {
            return ArticleSpecificationDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ArticleSpecificationEntity item)
        {
            return ArticleSpecificationDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ArticleSpecificationEntity> items)
        {
            return ArticleSpecificationDAO.Instance.UpdateAll(databasefile, items);
        }

        /// <summary>
        /// Two Delete overloads exist: an int id picks this one, while a sequence of object ids
        /// picks the one below.
        /// </summary>
        public static int Delete(string databasefile, int id)
        {
            return ArticleSpecificationDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Only the DAO's DeleteAll is called, and its int result is returned untouched.
        /// </summary>
        public static int DeleteAll(string databasefile)
        {
            return ArticleSpecificationDAO.Instance.DeleteAll(databasefile);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleSpecificationDAO.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// This lookup by codeArticle returns one entity, not a list, so the DAO alone decides what
        /// comes back when there is no match or there are several.
        /// </summary>
        public static ArticleSpecificationEntity GetByCodeArticle(string databasefile, int codeArticle)
        {
            return ArticleSpecificationDAO.Instance.GetByCodeArticle(databasefile, codeArticle);
        }
    }
}
