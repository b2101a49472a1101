/*
 * Routes SocieteEntity reads and writes to DAOBase<SocieteDAO, SocieteEntity>.Instance through
 * static wrappers that add no checks or logic. Each call carries the databasefile path. Whatever
 * the caller gets back, whether an entity, a list or an int, is the DAO's own result.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class SocieteBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration) {
            DAOBase<SocieteDAO, SocieteEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// Lookup here is by the int id; use GetByCodeSociete below when only the string code is
        /// known.
        /// </summary>
        public static SocieteEntity Get(string databasefile, int id) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.Get(databasefile, id);
        }

        public static List<SocieteEntity> GetAll(string databasefile) {
        return DAOBase<SocieteDAO, SocieteEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, SocieteEntity item) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<SocieteEntity> items) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, SocieteEntity item) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<SocieteEntity> items) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, SocieteEntity item) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<SocieteEntity> items) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.UpdateAll(databasefile, items);
        }

        /// <summary>
        /// Both Delete overloads share the DAO name, so the static type of the second argument
        /// picks the overload: an int selects this single-id version.
        /// </summary>
        public static int Delete(string databasefile, int id) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.DeleteAll(databasefile);
        }

         /// <summary>
         /// The code is a string, unlike the int ids elsewhere in this class, and a single entity
         /// comes back. What happens when no row, or several rows, carry that code is settled in
         /// the DAO.
         /// </summary>
         public static SocieteEntity GetByCodeSociete(string databasefile, string codeSociete) {
            return DAOBase<SocieteDAO, SocieteEntity>.Instance.GetByCodeSociete(databasefile, codeSociete);
        }
    
    }
}
