/*
 * Wraps TarifArticleEntity storage in static methods that each delegate to
 * DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance with the same arguments. Nothing is cached
 * or validated here. The databasefile path picks the database on each call, and the DAO's return
 * value is handed straight back.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class TarifArticleBusinessModel
    {
        /// <summary>
        /// forceMigration is passed as given. Because this wrapper returns void, it cannot tell the
        /// caller whether a migration took place.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration) {
            DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static TarifArticleEntity Get(string databasefile, int id) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.Get(databasefile, id);
        }

        public static List<TarifArticleEntity> GetAll(string databasefile) {
        return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, TarifArticleEntity item) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<TarifArticleEntity> items) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, TarifArticleEntity item) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<TarifArticleEntity> items) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, TarifArticleEntity item) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.Update(databasefile, item);
        }

        /// <summary>
        /// The whole sequence is passed on at once without being enumerated here, so if items is a
        /// lazy query, the DAO is what runs it.
        /// </summary>
        public static int UpdateAll(string databasefile, IEnumerable<TarifArticleEntity> items) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.DeleteAll(databasefile);
        }

         /// <summary>
         /// Takes both codes in article-then-tarif order and returns one entity rather than a list.
         /// The DAO decides what comes back when no row, or more than one, matches the pair.
         /// Swapping the two int arguments still compiles, so their order must be kept.
         /// </summary>
         public static TarifArticleEntity GetByCodeArticleAndCodeTarif(string databasefile, int codeArticle, int codeTarif) {
            return DAOBase<TarifArticleDAO, TarifArticleEntity>.Instance.GetByCodeArticleAndCodeTarif(databasefile, codeArticle, codeTarif);
        }
    
    }
}
