/*
 * Gives the rest of the program static access to FraisPortEntity storage by passing every call,
 * with its database file path, straight to DAOBase<FraisPortDAO, FraisPortEntity>.Instance.
 * Instance is read afresh on each call and no state is kept in this class, so calls with different
 * paths act on different files independently of each other. The int results are whatever the DAO
 * returns, with no checking or translation in between.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class FraisPortBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<FraisPortDAO, FraisPortEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        public static FraisPortEntity Get(string databasefile, int id)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.Get(databasefile, id);
        }

        /// <summary>
        /// The list reference comes back exactly as the DAO built it, and this method neither
        /// copies nor filters it.
        /// </summary>
        public static List<FraisPortEntity> GetAll(string databasefile)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, FraisPortEntity item)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<FraisPortEntity> items)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, FraisPortEntity item)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<FraisPortEntity> items)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        /// <summary>
        /// Update and UpdateAll take whole entities, so the DAO has to decide from the entity
        /// itself which row changes, rather than from a separate id argument as Get and Delete use.
        /// </summary>
        public static int Update(string databasefile, FraisPortEntity item)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<FraisPortEntity> items)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<FraisPortDAO, FraisPortEntity>.Instance.DeleteAll(databasefile);
        }
    }
}
