/*
 * Routes MarcheEntity persistence through the shared MarcheDAO.Instance. Every static method takes
 * the target database file path and passes it, with the id, item or sequence, to the matching DAO
 * method, returning its result untouched. Because the path travels with each call instead of being
 * stored, the same class can serve several database files. Single and batch variants differ only
 * in which DAO method they call. This layer adds no loops, checks or error handling, so exceptions
 * from the DAO reach the caller directly.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class MarcheBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            MarcheDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static MarcheEntity Get(string databasefile, int id)
        {
            return MarcheDAO.Instance.Get(databasefile, id);
        }

        public static List<MarcheEntity> GetAll(string databasefile)
        {
            return MarcheDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, MarcheEntity item)
        {
            return MarcheDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<MarcheEntity> items)
        {
            return MarcheDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, MarcheEntity item)
        {
            return MarcheDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<MarcheEntity> items)
        {
            return MarcheDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, MarcheEntity item)
        {
            return MarcheDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<MarcheEntity> items)
        {
            return MarcheDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return MarcheDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Ids are typed as object, so value-type collections such as List&lt;int&gt; must be
        /// converted to IEnumerable&lt;object&gt; before this overload can be called.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return MarcheDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return MarcheDAO.Instance.DeleteAll(databasefile);
        }
    }
}
