/*
 * Forwards FamilleEntity storage operations to DAOBase<FamilleDAO, FamilleEntity>.Instance through
 * static methods that take the database file path on every call and return the data-access
 * object's results unchanged. No state, validation or error handling lives in this class, so call
 * order matters only as far as the data-access object and database require it. Beyond the shared
 * create, read, write and delete set it adds a query returning all records that carry a given
 * grouping code.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class FamilleBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<FamilleDAO, FamilleEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static FamilleEntity Get(string databasefile, int id)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.Get(databasefile, id);
        }

        public static List<FamilleEntity> GetAll(string databasefile)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, FamilleEntity item)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<FamilleEntity> items)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, FamilleEntity item)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<FamilleEntity> items)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, FamilleEntity item)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<FamilleEntity> items)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.UpdateAll(databasefile, items);
        }
        /// <summary>
        /// Picked by overload resolution for one int key; callers wanting several deletions in one
        /// call use the IEnumerable&lt;object&gt; overload below instead.
        /// </summary>
        public static int Delete(string databasefile, int id)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// A List&lt;int&gt; will not bind here because covariance excludes value types, so callers
        /// box each key, for example with Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// The grouping-code match is done by the data-access object, which therefore decides what
        /// an unknown code returns.
        /// </summary>
        public static List<FamilleEntity> GetAllByCodeRegroupementFamille(string databasefile, int codeRegroupementFamille)
        {
            return DAOBase<FamilleDAO, FamilleEntity>.Instance.GetAllByCodeRegroupementFamille(databasefile, codeRegroupementFamille);
        }

    }
}
