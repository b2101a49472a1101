/*
 * Forwards TransfertEntity storage calls to TransfertDAO.Instance, passing the database file name
 * and arguments through without keeping state here. Beyond plain forwarding it adds three things.
 * DeleteAll also resets auto-increment, GetLast has defaults that cover six listed transfer types
 * with status Termine, and DeleteAllBefore purges rows keyed on a started string.
 */
#region ========== USING ==========

using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;
using System.Collections.Generic;
using CocktailApp.Model.Enums;

#endregion USING

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// TransfertBusinessModel
    /// </summary>
    public static class TransfertBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration) { TransfertDAO.Instance.CreateTable(databasefile, forceMigration); }
        public static TransfertEntity        Get(string databasefile, int id) { return TransfertDAO.Instance.Get(databasefile, id); }
        public static List<TransfertEntity>  GetAll(string databasefile) { return TransfertDAO.Instance.GetAll(databasefile); }
        public static int            Insert(string databasefile, TransfertEntity item) { return TransfertDAO.Instance.Insert(databasefile, item); }
        public static int         InsertAll(string databasefile, IEnumerable<TransfertEntity> items) { return TransfertDAO.Instance.InsertAll(databasefile, items); }
        public static int     InsertOrReplace(string databasefile, TransfertEntity item) { return TransfertDAO.Instance.InsertOrReplace(databasefile, item); }
        public static int  InsertOrReplaceAll(string databasefile, IEnumerable<TransfertEntity> items) { return TransfertDAO.Instance.InsertOrReplaceAll(databasefile, items); }
        public static int            Update(string databasefile, TransfertEntity item) { return TransfertDAO.Instance.Update(databasefile, item); }
        public static int         UpdateAll(string databasefile, IEnumerable<TransfertEntity> items) { return TransfertDAO.Instance.UpdateAll(databasefile, items); }
        public static int            Delete(string databasefile, int id) { return TransfertDAO.Instance.Delete(databasefile, id); }
        public static int            Delete(string databasefile, IEnumerable<object> ids) { return TransfertDAO.Instance.Delete(databasefile, ids); }
        /// <summary>
        /// The count returned comes from DeleteAll, not from the reset. The reset runs only after
        /// DeleteAll returns, so if DeleteAll throws, the auto-increment is left as it was.
        /// </summary>
        public static int         DeleteAll(string databasefile) { int count = TransfertDAO.Instance.DeleteAll(databasefile); TransfertDAO.Instance.ResetAutoIncrement(databasefile); return count; }
        /// <summary>
        /// With no optional arguments, the type filter is the | combination of Societe, Article,
        /// Tarif, Client, Image and Commande, and the status is Termine. Passing
        /// TransfertTypeEnum.Article alone narrows the type while keeping the Termine default.
        /// </summary>
        public static TransfertEntity GetLast(string databasefile, TransfertTypeEnum transfertType = TransfertTypeEnum.Societe | TransfertTypeEnum.Article | TransfertTypeEnum.Tarif | TransfertTypeEnum.Client | TransfertTypeEnum.Image | TransfertTypeEnum.Commande, TransfertStatutEnum transfertStatut = TransfertStatutEnum.Termine) { return TransfertDAO.Instance.GetLast(databasefile, transfertType, transfertStatut); }
        /// <summary>
        /// The started value reaches the DAO as given, with no parsing or checking here. This call
        /// acts only through TransfertDAO; TransfertLigne rows have their own DeleteAllBefore and
        /// DeleteAllOrphans.
        /// </summary>
        public static int DeleteAllBefore(string databasefile, string started) { return TransfertDAO.Instance.DeleteAllBefore(databasefile, started); }
    }
}
