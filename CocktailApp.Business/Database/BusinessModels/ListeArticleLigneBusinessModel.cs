/*
 * Gives static access to ListeArticleLigneEntity storage. Every call is forwarded, together with
 * the database file path it was given, to the single ListeArticleLigneDAO.Instance, and whatever
 * that call returns is passed back. Batch methods hand the whole sequence to the DAO in one call
 * rather than looping here, so how a failing item is handled is up to the DAO. Nothing is cached
 * or validated in this class, and null items or empty sequences reach the DAO as given.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// Not marked static, unlike the Marche models, yet it holds only static members and no fields.
    /// </summary>
    public class ListeArticleLigneBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ListeArticleLigneDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static ListeArticleLigneEntity Get(string databasefile, int id)
        {
            return ListeArticleLigneDAO.Instance.Get(databasefile, id);
        }

        public static List<ListeArticleLigneEntity> GetAll(string databasefile)
        {
            return ListeArticleLigneDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ListeArticleLigneEntity item)
        {
            return ListeArticleLigneDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ListeArticleLigneEntity> items)
        {
            return ListeArticleLigneDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ListeArticleLigneEntity item)
        {
            return ListeArticleLigneDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ListeArticleLigneEntity> items)
        {
            return ListeArticleLigneDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ListeArticleLigneEntity item)
        {
            return ListeArticleLigneDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ListeArticleLigneEntity> items)
        {
            return ListeArticleLigneDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return ListeArticleLigneDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// A collection of int ids will not bind here, since a List&lt;int&gt; is not an
        /// IEnumerable&lt;object&gt;; ids must be supplied as objects. A single int always picks
        /// the overload above instead.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ListeArticleLigneDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return ListeArticleLigneDAO.Instance.DeleteAll(databasefile);
        }
    }
}
