/*
 * Forwards storage operations on ArticleZoneEntity to ArticleZoneDAO.Instance, taking the database
 * file path as the first argument of each call and returning the DAO's result unchanged. The class
 * is not marked static, but all its members are, so callers use it without creating an instance.
 * Beyond the shared create, read, insert, update and delete set, three lookups take a pair of
 * codes. In each of them codeEntrepot comes first, paired with codeArticle,
 * codeRegroupementFamille or codeClient.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public class ArticleZoneBusinessModel
    {
        /// <summary>
        /// forceMigration goes through to the DAO as given; this class adds no migration logic of
        /// its own.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleZoneDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ArticleZoneEntity Get(string databasefile, int id)
        {
            return ArticleZoneDAO.Instance.Get(databasefile, id);
        }

        public static List<ArticleZoneEntity> GetAll(string databasefile)
        {
            return ArticleZoneDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ArticleZoneEntity item)
        {
            return ArticleZoneDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ArticleZoneEntity> items)
        {
            return ArticleZoneDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ArticleZoneEntity item)
        {
            return ArticleZoneDAO.Instance.InsertOrReplace(databasefile, item);
        }
        
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleZoneEntity> items)
        {
            return ArticleZoneDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ArticleZoneEntity item)
        {
            return ArticleZoneDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ArticleZoneEntity> items)
        {
            return ArticleZoneDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return ArticleZoneDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// The ids are typed object and are forwarded as is, so any conversion to the key type
        /// happens in the DAO.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleZoneDAO.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// This forwards alone, with no ResetAutoIncrement call after it.
        /// </summary>
        public static int DeleteAll(string databasefile)
        {
            return ArticleZoneDAO.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Returns one entity for the codeEntrepot and codeArticle pair; both are ints, so their
        /// order at the call site matters and the compiler will not catch a swap.
        /// </summary>
        public static ArticleZoneEntity GetByCodeEntrepotAndCodeArticle(string databasefile, int codeEntrepot, int codeArticle)
        {
            return ArticleZoneDAO.Instance.GetByCodeEntrepotAndCodeArticle(databasefile, codeEntrepot, codeArticle);
        }

        /// <summary>
        /// The same codeEntrepot comes first, then codeRegroupementFamille; a list comes back here
        /// rather than a single entity.
        /// </summary>
        public static List<ArticleZoneEntity> GetAllByCodeEntrepotAndCodeRegroupementFamille(string databasefile, int codeEntrepot, int codeRegroupementFamille)
        {
            return ArticleZoneDAO.Instance.GetAllByCodeEntrepotAndCodeRegroupementFamille(databasefile, codeEntrepot, codeRegroupementFamille);
        }

        /// <summary>
        /// Pairs codeEntrepot with codeClient. What the Favori part of the name selects is decided
        /// by the DAO, not by this method.
        /// </summary>
        public static List<ArticleZoneEntity> GetAllFavoriByCodeEntrepotAndCodeClient(string databasefile, int codeEntrepot, int codeClient)
        {
            return ArticleZoneDAO.Instance.GetAllFavoriByCodeEntrepotAndCodeClient(databasefile, codeEntrepot, codeClient);
        }
    }   
}
