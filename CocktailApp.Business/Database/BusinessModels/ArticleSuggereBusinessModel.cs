/*
 * Gives the rest of the program static access to ArticleSuggereEntity records through
 * ArticleSuggereDAO.Instance. Each method makes one forwarding call: the database file path goes
 * first, the other arguments follow in the same order, and the DAO's return value comes back
 * unaltered. No state is held in this class, so concurrent callers share only what the DAO
 * singleton itself shares.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticleSuggereBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleSuggereDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ArticleSuggereEntity Get(string databasefile, int id)
        {
            return ArticleSuggereDAO.Instance.Get(databasefile, id);
        }

        public static List<ArticleSuggereEntity> GetAll(string databasefile)
        {
            return ArticleSuggereDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ArticleSuggereEntity item)
        {
            return ArticleSuggereDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ArticleSuggereEntity> items)
        {
            return ArticleSuggereDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ArticleSuggereEntity item)
        {
            return ArticleSuggereDAO.Instance.InsertOrReplace(databasefile, item);
        }
        
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleSuggereEntity> items)
        {
            return ArticleSuggereDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ArticleSuggereEntity item)
        {
            return ArticleSuggereDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ArticleSuggereEntity> items)
        {
            return ArticleSuggereDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return ArticleSuggereDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Overload resolution decides the route: an IEnumerable&lt;object&gt; of ids reaches this
        /// method, and a single int reaches the one above.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleSuggereDAO.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// This is a single forwarding call; no auto-increment reset follows it here.
        /// </summary>
        public static int DeleteAll(string databasefile)
        {
            return ArticleSuggereDAO.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// All three codes are plain ints passed by position, so swapping codeClient and
        /// codeCategorieProfessionnelle at a call site still compiles but sends each value to the
        /// wrong parameter. How the three are combined when matching is decided inside the DAO.
        /// </summary>
        public static List<ArticleSuggereEntity> GetAllByCodeArticleOrigineAndCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeArticleOrigine, int codeClient, int codeCategorieProfessionnelle)
        {
            return ArticleSuggereDAO.Instance.GetAllByCodeArticleOrigineAndCodeClientOrCodeCategorieProfessionnelle(databasefile, codeArticleOrigine, codeClient, codeCategorieProfessionnelle);
        }
    }
}
