/*
 * Wraps TransfertLigneDAO.Instance in static methods for TransfertLigneEntity rows, forwarding
 * each database file name and argument without keeping state. Next to the plain calls it adds
 * lookups by table name and by codeTransfert and a DeleteAll that also resets auto-increment. It
 * also offers two purges, one keyed on a started string and one for orphans, whose exact criteria
 * the DAO decides.
 */
#region ========== USING ==========

using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;

#endregion USING

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// TransfertLigneBusinessModel
    /// </summary>
    public static class TransfertLigneBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration) { TransfertLigneDAO.Instance.CreateTable(databasefile, forceMigration); }
        public static TransfertLigneEntity Get(string databasefile, int id) { return TransfertLigneDAO.Instance.Get(databasefile, id); }
        public static List<TransfertLigneEntity> GetAll(string databasefile) { return TransfertLigneDAO.Instance.GetAll(databasefile); }
        public static int Insert(string databasefile, TransfertLigneEntity item) { return TransfertLigneDAO.Instance.Insert(databasefile, item); }
        public static int InsertAll(string databasefile, IEnumerable<TransfertLigneEntity> items) { return TransfertLigneDAO.Instance.InsertAll(databasefile, items); }
        public static int InsertOrReplace(string databasefile, TransfertLigneEntity item) { return TransfertLigneDAO.Instance.InsertOrReplace(databasefile, item); }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<TransfertLigneEntity> items) { return TransfertLigneDAO.Instance.InsertOrReplaceAll(databasefile, items); }
        public static int Update(string databasefile, TransfertLigneEntity item) { return TransfertLigneDAO.Instance.Update(databasefile, item); }
        public static int UpdateAll(string databasefile, IEnumerable<TransfertLigneEntity> items) { return TransfertLigneDAO.Instance.UpdateAll(databasefile, items); }
        public static int Delete(string databasefile, int id) { return TransfertLigneDAO.Instance.Delete(databasefile, id); }
        public static int Delete(string databasefile, IEnumerable<object> ids) { return TransfertLigneDAO.Instance.Delete(databasefile, ids); }
        /// <summary>
        /// This keeps the same order as TransfertBusinessModel.DeleteAll: the delete count is
        /// returned and the reset follows it, so an exception from DeleteAll skips the reset.
        /// </summary>
        public static int DeleteAll(string databasefile) { int count = TransfertLigneDAO.Instance.DeleteAll(databasefile); TransfertLigneDAO.Instance.ResetAutoIncrement(databasefile); return count; }
        /// <summary>
        /// Unlike TransfertBusinessModel.GetLast, neither the table name nor the status has a
        /// default here, so callers must supply both.
        /// </summary>
        public static TransfertLigneEntity GetLast(string databasefile, string tablenom, TransfertStatutEnum transfertStatut) { return TransfertLigneDAO.Instance.GetLast(databasefile, tablenom, transfertStatut); }
        /// <summary>
        /// The started string is handed on unparsed, and the returned int is whatever count the DAO
        /// reports.
        /// </summary>
        public static int DeleteAllBefore(string databasefile, string started) { return TransfertLigneDAO.Instance.DeleteAllBefore(databasefile, started); }
        /// <summary>
        /// It takes no filter besides the file name, so what counts as an orphan is decided wholly
        /// inside the DAO, and the result is returned as a count.
        /// </summary>
        public static int DeleteAllOrphans(string databasefile) { return TransfertLigneDAO.Instance.DeleteAllOrphans(databasefile); }
        /// <summary>
        /// Returns the DAO's list for one codeTransfert value unchanged, with no filtering or
        /// sorting added here.
        /// </summary>
        public static List<TransfertLigneEntity> GetByCodeTransfert(string databasefile, int codeTransfert) { return TransfertLigneDAO.Instance.GetByCodeTransfert(databasefile, codeTransfert); }
    }
}
