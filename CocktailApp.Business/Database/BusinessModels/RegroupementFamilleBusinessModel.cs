using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
namespace CocktailApp.Business.Database.BusinessModels
{
    public static class RegroupementFamilleBusinessModel
    {
        /// <summary>
        /// Unlike the other methods, this returns nothing, so a caller gets no count back to check.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static RegroupementFamilleEntity Get(string databasefile, int id)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.Get(databasefile, id);
        }

        public static List<RegroupementFamilleEntity> GetAll(string databasefile)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, RegroupementFamilleEntity item)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<RegroupementFamilleEntity> items)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, RegroupementFamilleEntity item)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<RegroupementFamilleEntity> items)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, RegroupementFamilleEntity item)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<RegroupementFamilleEntity> items)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Keys are typed as object, so nothing here confirms they are ints like the id taken by
        /// the single-key overload above.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// Takes no filter or key, only the file path.
        /// </summary>
        public static int DeleteAll(string databasefile)
        {
            return DAOBase<RegroupementFamilleDAO, RegroupementFamilleEntity>.Instance.DeleteAll(databasefile);
        }
    }
}
