/*
 * Wraps CommandeDAO.Instance in static methods for order records, forwarding each argument and
 * return value unchanged. Alongside the shared insert, update and delete set, it forwards two
 * filtered reads, one by client code and one by CommandeStatutEnum value, plus a status-only
 * update keyed by order code. The Model.Enums import is there for those status members. Nothing is
 * cached or validated here, so every call reaches the DAO with the file path the caller supplies.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class CommandeBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            CommandeDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static CommandeEntity Get(string databasefile, int id)
        {
            return CommandeDAO.Instance.Get(databasefile, id);
        }
        public static List<CommandeEntity> GetAll(string databasefile)
        {
            return CommandeDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, CommandeEntity item)
        {
            return CommandeDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<CommandeEntity> items)
        {
            return CommandeDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, CommandeEntity item)
        {
            return CommandeDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<CommandeEntity> items)
        {
            return CommandeDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, CommandeEntity item)
        {
            return CommandeDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<CommandeEntity> items)
        {
            return CommandeDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return CommandeDAO.Instance.Delete(databasefile, id);
        }
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return CommandeDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return CommandeDAO.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// Returns a List rather than a single entity, so a caller must handle several matches or
        /// none; this facade never narrows the result.
        /// </summary>
        public static List<CommandeEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            return CommandeDAO.Instance.GetAllByCodeClient(databasefile, codeClient);
        }
        /// <summary>
        /// The parameter is spelled Statut with a capital, unlike statut in UpdateStatut. Callers
        /// using named arguments must match each spelling exactly, e.g. GetAllByStatut(file,
        /// Statut: s).
        /// </summary>
        public static List<CommandeEntity> GetAllByStatut(string databasefile, CommandeStatutEnum Statut)
        {
            return CommandeDAO.Instance.GetAllByStatut(databasefile, Statut);
        }
        /// <summary>
        /// Takes the order code and the new status separately, rather than a whole entity as Update
        /// does, so the caller needs no loaded CommandeEntity; the int result is whatever the DAO
        /// returns.
        /// </summary>
        public static int UpdateStatut(string databasefile, int codeCommande, CommandeStatutEnum statut)
        {
            return CommandeDAO.Instance.UpdateStatut(databasefile, codeCommande, statut);
        }

    }
}
