/*
 * Gives static, stateless access to ThemeEntity storage by passing each call's database file name
 * and arguments straight to ThemeDAO.Instance and handing back its result. Reads return entities
 * or lists, writes and deletes return the integer the DAO reports, and CreateTable passes
 * forceMigration through untouched.
 */
#region ========== USING ==========

using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

#endregion USING

namespace CocktailApp.Business.Database.BusinessModels
{
    /// <summary>
    /// ThemeBusinessModel
    /// </summary>
    public static class ThemeBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration) { ThemeDAO.Instance.CreateTable(databasefile, forceMigration); }
        public static ThemeEntity Get(string databasefile, int id) { return ThemeDAO.Instance.Get(databasefile, id); }
        public static List<ThemeEntity> GetAll(string databasefile) { return ThemeDAO.Instance.GetAll(databasefile); }
        public static int Insert(string databasefile, ThemeEntity item) { return ThemeDAO.Instance.Insert(databasefile, item); }
        public static int InsertAll(string databasefile, IEnumerable<ThemeEntity> items) { return ThemeDAO.Instance.InsertAll(databasefile, items); }
        public static int InsertOrReplace(string databasefile, ThemeEntity item) { return ThemeDAO.Instance.InsertOrReplace(databasefile, item); }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ThemeEntity> items) { return ThemeDAO.Instance.InsertOrReplaceAll(databasefile, items); }
        public static int Update(string databasefile, ThemeEntity item) { return ThemeDAO.Instance.Update(databasefile, item); }
        public static int UpdateAll(string databasefile, IEnumerable<ThemeEntity> items) { return ThemeDAO.Instance.UpdateAll(databasefile, items); }
        public static int Delete(string databasefile, int id) { return ThemeDAO.Instance.Delete(databasefile, id); }
        /// <summary>
        /// Removes rows without calling ResetAutoIncrement, unlike the DeleteAll methods of
        /// TransfertBusinessModel and TransfertLigneBusinessModel, so the key sequence is changed
        /// only as far as the DAO itself changes it.
        /// </summary>
        public static int DeleteAll(string databasefile) { return ThemeDAO.Instance.DeleteAll(databasefile); }
        /// <summary>
        /// This is declared after DeleteAll but is still an overload of Delete: an int argument
        /// binds to the int version, and a sequence of ints must be given as objects to bind here.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids) { return ThemeDAO.Instance.Delete(databasefile, ids); }
    }
}
