using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class RemiseBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<RemiseDAO, RemiseEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static RemiseEntity Get(string databasefile, int id)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.Get(databasefile, id);
        }

        public static List<RemiseEntity> GetAll(string databasefile)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, RemiseEntity item)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<RemiseEntity> items)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.InsertAll(databasefile, items);
        }

        /// <summary>
        /// Returns the DAO's int result directly; this layer gives it no meaning of its own.
        /// </summary>
        public static int InsertOrReplace(string databasefile, RemiseEntity item)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<RemiseEntity> items)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, RemiseEntity item)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<RemiseEntity> items)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Keys arrive as object values, so their type is not checked before the DAO receives them.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<RemiseDAO, RemiseEntity>.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Only two codes are passed, client then professional category, unlike the promotion
        /// lookup, which also takes a tariff code; how they are combined is left to the DAO.
        /// </summary>
        public static List<RemiseEntity> GetAllByCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeClient, int codeCategorieProfessionnelle)
            => DAOBase<RemiseDAO, RemiseEntity>.Instance.GetAllByCodeClientOrCodeCategorieProfessionnelle(databasefile, codeClient, codeCategorieProfessionnelle);
    }
}
