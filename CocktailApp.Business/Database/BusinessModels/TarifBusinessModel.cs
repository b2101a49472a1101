/*
 * Exposes create, read, write and delete operations for TarifEntity rows as static methods, each
 * forwarding its arguments unchanged to TarifDAO.Instance and returning whatever that call
 * returns. The class keeps no state of its own, and every call names its database through the
 * databasefile argument, so one caller can work against several files. CreateTable prepares the
 * table and passes forceMigration straight through.
 */
#region ========== USING ==========

using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;
using CocktailApp.Model.Enums;

#endregion USING

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// TarifBusinessModel
    /// </summary>
    public static class TarifBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration) { TarifDAO.Instance.CreateTable(databasefile, forceMigration); }
        public static TarifEntity        Get(string databasefile, int id) { return TarifDAO.Instance.Get(databasefile, id); }
        public static List<TarifEntity>  GetAll(string databasefile) { return TarifDAO.Instance.GetAll(databasefile); }
        public static int            Insert(string databasefile, TarifEntity item) { return TarifDAO.Instance.Insert(databasefile, item); }
        public static int         InsertAll(string databasefile, IEnumerable<TarifEntity> items) { return TarifDAO.Instance.InsertAll(databasefile, items); }
        public static int     InsertOrReplace(string databasefile, TarifEntity item) { return TarifDAO.Instance.InsertOrReplace(databasefile, item); }
        public static int  InsertOrReplaceAll(string databasefile, IEnumerable<TarifEntity> items) { return TarifDAO.Instance.InsertOrReplaceAll(databasefile, items); }
        public static int            Update(string databasefile, TarifEntity item) { return TarifDAO.Instance.Update(databasefile, item); }
        public static int         UpdateAll(string databasefile, IEnumerable<TarifEntity> items) { return TarifDAO.Instance.UpdateAll(databasefile, items); }
        public static int            Delete(string databasefile, int id) { return TarifDAO.Instance.Delete(databasefile, id); }
        /// <summary>
        /// Ids are typed as objects, so an IEnumerable&lt;int&gt; does not convert to this
        /// parameter because covariance excludes value types. A List&lt;object&gt; holding 3 and 7
        /// binds here, while a bare 3 binds to the int overload above.
        /// </summary>
        public static int            Delete(string databasefile, IEnumerable<object> ids) { return TarifDAO.Instance.Delete(databasefile, ids); }
        public static int         DeleteAll(string databasefile) { return TarifDAO.Instance.DeleteAll(databasefile); }
    }
}
