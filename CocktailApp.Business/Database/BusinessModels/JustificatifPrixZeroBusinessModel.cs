/*
 * Routes every operation on JustificatifPrixZeroEntity records to DAOBase<JustificatifPrixZeroDAO,
 * JustificatifPrixZeroEntity>.Instance, passing the database file path and the other arguments as
 * given and returning the DAO's answer as is. Besides the generic create, read, insert, update and
 * delete calls, it adds one lookup by a string code. The class is static and has no fields, so
 * there is nothing in it to set up before use, and each call stands on its own.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class JustificatifPrixZeroBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        /// <summary>
        /// Get finds a record by its int id, while GetByCodeJustificatifPrixZero at the end finds
        /// one by a string code; both return a single entity.
        /// </summary>
        public static JustificatifPrixZeroEntity Get(string databasefile, int id)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.Get(databasefile, id);
        }

        public static List<JustificatifPrixZeroEntity> GetAll(string databasefile)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, JustificatifPrixZeroEntity item)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<JustificatifPrixZeroEntity> items)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.InsertAll(databasefile, items);
        }

        /// <summary>
        /// InsertOrReplace and its batch form differ from Insert and InsertAll only in the DAO call
        /// they reach, so which rows count as already present is decided there and not in this
        /// class.
        /// </summary>
        public static int InsertOrReplace(string databasefile, JustificatifPrixZeroEntity item)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<JustificatifPrixZeroEntity> items)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, JustificatifPrixZeroEntity item)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<JustificatifPrixZeroEntity> items)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Takes the code as a string and returns one entity, so callers that hold only the code
        /// need no id; a null or empty code reaches the DAO unchecked.
        /// </summary>
        public static JustificatifPrixZeroEntity GetByCodeJustificatifPrixZero(string databasefile, string codeJustificatifPrixZero)
        {
            return DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>.Instance.GetByCodeJustificatifPrixZero(databasefile, codeJustificatifPrixZero);
        }
    }
}
