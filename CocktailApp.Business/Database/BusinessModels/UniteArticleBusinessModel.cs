/*
 * Static pass-through layer for unite-article records: each method forwards its arguments
 * unchanged to the shared UniteArticleDAO.Instance and returns that object's result as is. The
 * databasefile argument travels with every call, so the class keeps no state and callers pick the
 * database per call. No checking, caching or transformation happens here.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class UniteArticleBusinessModel
    {
        
        /// <summary>
        /// forceMigration is passed through unchanged, and this is the only member here that
        /// returns nothing, so callers get no count from it.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            UniteArticleDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static UniteArticleEntity Get(string databasefile, int id)
        {
            return UniteArticleDAO.Instance.Get(databasefile, id);
        }

        public static List<UniteArticleEntity> GetAll(string databasefile)
        {
            return UniteArticleDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, UniteArticleEntity item)
        {
            return UniteArticleDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<UniteArticleEntity> items)
        {
            return UniteArticleDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, UniteArticleEntity item)
        {
            return UniteArticleDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<UniteArticleEntity> items)
        {
            return UniteArticleDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, UniteArticleEntity item)
        {
            return UniteArticleDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<UniteArticleEntity> items)
        {
            return UniteArticleDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return UniteArticleDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// This overload takes the keys as plain objects rather than ints; the collection goes to
        /// the DAO untouched and its int result comes back as is.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return UniteArticleDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return UniteArticleDAO.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Looks up one entity by its code string instead of the integer id used by Get; whatever
        /// the DAO returns for an unmatched code is handed back unchanged.
        /// </summary>
        public static UniteArticleEntity GetByCodeUniteArticle( string databasefile, string codeUniteArticle )
		{
            return UniteArticleDAO.Instance.GetByCodeUniteArticle(databasefile, codeUniteArticle);
        }		
        		
    }
}
