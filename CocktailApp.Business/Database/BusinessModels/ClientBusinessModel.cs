/*
 * Gives static access to client records by forwarding each call, with its database file path,
 * straight to ClientDAO.Instance and returning whatever that call returns. Beyond the shared
 * create, read, write and delete set, it also forwards GetFirst and DeleteAllExcept, which no
 * other facade in these files has. The class holds no state and adds no validation, so nulls,
 * empty inputs and errors pass straight through.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ClientBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ClientDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static ClientEntity Get(string databasefile, int id)
        {
            return ClientDAO.Instance.Get(databasefile, id);
        }
        public static List<ClientEntity> GetAll(string databasefile)
        {
            return ClientDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, ClientEntity item)
        {
            return ClientDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<ClientEntity> items)
        {
            return ClientDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, ClientEntity item)
        {
            return ClientDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ClientEntity> items)
        {
            return ClientDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, ClientEntity item)
        {
            return ClientDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<ClientEntity> items)
        {
            return ClientDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return ClientDAO.Instance.Delete(databasefile, id);
        }
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ClientDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return ClientDAO.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// Takes no id or filter, so which row counts as first is decided by the DAO's own query.
        /// </summary>
        public static ClientEntity GetFirst(string databasefile)
        {
            return ClientDAO.Instance.GetFirst(databasefile);
        }
        /// <summary>
        /// The id is typed object rather than int as in Delete, so any value compiles here,
        /// including a boxed int or null, and it is passed on as is.
        /// </summary>
        public static int DeleteAllExcept(string databasefile, object id)
        {
            return ClientDAO.Instance.DeleteAllExcept(databasefile, id);
        }

    }
}
