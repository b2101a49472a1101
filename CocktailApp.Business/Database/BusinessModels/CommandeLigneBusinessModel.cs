/*
 * Wraps DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance behind static methods. Each method
 * passes its arguments through in the same order and returns the DAO's value untouched, so the int
 * results mean whatever the DAO returns. Every call names its database file, and the class keeps
 * no state of its own between calls. Errors are neither checked for nor caught, so they surface
 * directly from the DAO.
 */
using System.Collections.Generic;

using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class CommandeLigneBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            // forceMigration is forwarded untouched, and this wrapper adds no guard against
            // calling CreateTable more than once.
            DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static CommandeLigneEntity Get(string databasefile, int id)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.Get(databasefile, id);
            return result;
        }

        public static List<CommandeLigneEntity> GetAll(string databasefile)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.GetAll(databasefile);
            return result;
        }

        public static int Insert(string databasefile, CommandeLigneEntity item)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.Insert(databasefile, item);
            return result;
        }
        public static int InsertAll(string databasefile, IEnumerable<CommandeLigneEntity> items)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.InsertAll(databasefile, items);
            return result;
        }

        public static int InsertOrReplace(string databasefile, CommandeLigneEntity item)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.InsertOrReplace(databasefile, item);
            return result;
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<CommandeLigneEntity> items)
        {
            // items is forwarded as a deferred sequence and is not counted or copied at this
            // level.
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.InsertOrReplaceAll(databasefile, items);
            return result;
        }
        
        public static int Update(string databasefile, CommandeLigneEntity item)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.Update(databasefile, item);
            return result;
        }
        public static int UpdateAll(string databasefile, IEnumerable<CommandeLigneEntity> items)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.UpdateAll(databasefile, items);
            return result;
        }

        public static int Delete(string databasefile, int id)
        {
            // A single int id binds to this overload rather than to the sequence overload below.
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.Delete(databasefile, id);
            return result;
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            // Int keys must be boxed into an IEnumerable<object>, because a List<int> does not
            // convert to it.
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.Delete(databasefile, ids);
            return result;
        }
        
        public static int DeleteAll(string databasefile)
        {
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.DeleteAll(databasefile);
            return result;
        }


        public static List<CommandeLigneEntity> GetAllByCodeCommande(string databasefile, int codeCommande)
        {
            // codeCommande goes to the DAO as given, with no check here for zero or negative
            // codes.
            var result = DAOBase<CommandeLigneDAO, CommandeLigneEntity>.Instance.GetAllByCodeCommande(databasefile, codeCommande);
            return result;
        }
    }
}
