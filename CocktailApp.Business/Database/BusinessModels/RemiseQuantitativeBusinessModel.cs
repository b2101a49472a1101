/*
 * Gives static access to RemiseQuantitativeEntity storage by forwarding each call to the shared
 * DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance. No method adds logic or state
 * of its own. The database file path and any other arguments go through unchanged, and the DAO's
 * result comes straight back. Because every method takes the file path, one process can address
 * several database files through the same class.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class RemiseQuantitativeBusinessModel
    {
        /// <summary>
        /// forceMigration is only forwarded, and what it changes during table creation is decided
        /// by the DAO.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration) {
            DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// Returns exactly what the DAO yields for this id, so any not-found behaviour, whether
        /// null or an exception, comes from the DAO.
        /// </summary>
        public static RemiseQuantitativeEntity Get(string databasefile, int id) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.Get(databasefile, id);
        }

        public static List<RemiseQuantitativeEntity> GetAll(string databasefile) {
        return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, RemiseQuantitativeEntity item) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<RemiseQuantitativeEntity> items) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, RemiseQuantitativeEntity item) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<RemiseQuantitativeEntity> items) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, RemiseQuantitativeEntity item) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<RemiseQuantitativeEntity> items) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Unlike the int overload, the ids are untyped objects, so a caller can pass any key
        /// values; no conversion or check happens here.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.DeleteAll(databasefile);
        }

         /// <summary>
         /// The three codes go to the DAO method of the same name in the same order, and how they
         /// are matched against rows is decided there. Since all three are int, swapping arguments
         /// still compiles and would silently change the query.
         /// </summary>
         public static List<RemiseQuantitativeEntity> GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(string databasefile, int codeClient, int codeCategorieProfessionnelle, int codeTarif) {
            return DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>.Instance.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(databasefile, codeClient, codeCategorieProfessionnelle, codeTarif);
        }
    
    }
}
