/*
 * Static facade over MarcheArticleDAO.Instance for MarcheArticleEntity records. Each method
 * receives the database file path, forwards it and its other arguments to the shared DAO object,
 * and returns the DAO's result without change. Besides the generic create, read, write and delete
 * calls, it adds GetAllByCodeMarche, which leaves the selection of rows matching a codeMarche
 * value to the DAO. The class is static and has no fields, so calls share no state beyond what the
 * DAO instance keeps.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class MarcheArticleBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            MarcheArticleDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static MarcheArticleEntity Get(string databasefile, int id)
        {
            return MarcheArticleDAO.Instance.Get(databasefile, id);
        }

        public static List<MarcheArticleEntity> GetAll(string databasefile)
        {
            return MarcheArticleDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, MarcheArticleEntity item)
        {
            return MarcheArticleDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<MarcheArticleEntity> items)
        {
            return MarcheArticleDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, MarcheArticleEntity item)
        {
            return MarcheArticleDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<MarcheArticleEntity> items)
        {
            return MarcheArticleDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, MarcheArticleEntity item)
        {
            return MarcheArticleDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<MarcheArticleEntity> items)
        {
            return MarcheArticleDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return MarcheArticleDAO.Instance.Delete(databasefile, id);
        }

        public static int DeleteAll(string databasefile)
        {
            return MarcheArticleDAO.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Overload choice depends only on argument types, not on declaration order: an int binds
        /// to the id overload, while a sequence must be an IEnumerable&lt;object&gt;, because a
        /// List&lt;int&gt; does not convert to it.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return MarcheArticleDAO.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// The list comes back from the DAO as it is; whether it is empty or null when no row has
        /// this codeMarche is decided there.
        /// </summary>
        public static List<MarcheArticleEntity> GetAllByCodeMarche(string databasefile, int codeMarche)
        {
            return MarcheArticleDAO.Instance.GetAllByCodeMarche(databasefile, codeMarche);
        }
    }
}
