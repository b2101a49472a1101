/*
 * Gives static, stateless access to EntrepotEntity storage. Each call and its arguments are
 * forwarded, in order, to DAOBase<EntrepotDAO, EntrepotEntity>.Instance, and that result is
 * returned unchanged. The database file is chosen per call. Inputs are not validated, and DAO
 * exceptions propagate to the caller.
 */
using System.Collections.Generic;

using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class EntrepotBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<EntrepotDAO, EntrepotEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static EntrepotEntity Get(string databasefile, int id)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.Get(databasefile, id);
            return result;
        }

        public static List<EntrepotEntity> GetAll(string databasefile)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.GetAll(databasefile);
            return result;
        }

        public static int Insert(string databasefile, EntrepotEntity item)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.Insert(databasefile, item);
            return result;
        }
        public static int InsertAll(string databasefile, IEnumerable<EntrepotEntity> items)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.InsertAll(databasefile, items);
            return result;
        }

        public static int InsertOrReplace(string databasefile, EntrepotEntity item)
        {
            // InsertOrReplace and InsertOrReplaceAll add no logic of their own, so which row
            // counts as existing is decided inside the DAO.
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.InsertOrReplace(databasefile, item);
            return result;
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<EntrepotEntity> items)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.InsertOrReplaceAll(databasefile, items);
            return result;
        }
        
        public static int Update(string databasefile, EntrepotEntity item)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.Update(databasefile, item);
            return result;
        }
        public static int UpdateAll(string databasefile, IEnumerable<EntrepotEntity> items)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.UpdateAll(databasefile, items);
            return result;
        }

        public static int Delete(string databasefile, int id)
        {
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.Delete(databasefile, id);
            return result;
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            // ids is typed IEnumerable<object>, so keys of any type compile here, and nothing at
            // this level checks them against the table's key type.
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.Delete(databasefile, ids);
            return result;
        }
        
        public static int DeleteAll(string databasefile)
        {
            // DeleteAll needs only the file path. There is no filter or confirmation at this
            // level, so every call reaches the DAO's DeleteAll.
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.DeleteAll(databasefile);
            return result;
        }


        public static List<EntrepotEntity> GetAllByCodeSociete(string databasefile, string codeSociete)
        {
            // codeSociete is the only string key among these lookups. Null or empty strings are
            // forwarded as they are, and the DAO's handling of them decides the result.
            var result = DAOBase<EntrepotDAO, EntrepotEntity>.Instance.GetAllByCodeSociete(databasefile, codeSociete);
            return result;
        }
    }
}
