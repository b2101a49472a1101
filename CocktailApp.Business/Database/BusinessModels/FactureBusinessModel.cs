/*
 * Wraps the data-access object for FactureEntity records behind static methods, passing the
 * database file path and arguments straight through and returning its results unaltered. The class
 * keeps no state of its own, so calls can go in any order once the table exists. Besides the
 * common create, read, write and delete operations it adds two lookups: a list of records by
 * client code and a single record by order number. No error handling or argument checking happens
 * here, so failures and nulls flow between caller and data-access object directly.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class FactureBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<FactureDAO, FactureEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// The key is an int, so this overload cannot be used with a differently typed key; what
        /// comes back when no row matches is decided by the data-access object.
        /// </summary>
        public static FactureEntity Get(string databasefile, int id)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.Get(databasefile, id);
        }

        public static List<FactureEntity> GetAll(string databasefile)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, FactureEntity item)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<FactureEntity> items)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, FactureEntity item)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<FactureEntity> items)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, FactureEntity item)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<FactureEntity> items)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Accepts IEnumerable&lt;object&gt;, so a sequence of int keys must be boxed first (for
        /// example with Cast&lt;object&gt;()), since value-type sequences do not convert
        /// covariantly.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.DeleteAll(databasefile);
        }
        public static List<FactureEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.GetAllByCodeClient(databasefile, codeClient);
        }

        /// <summary>
        /// Unlike GetAllByCodeClient this returns one entity rather than a list, so any rule for
        /// several or no rows with the same order number is applied inside the data-access object.
        /// </summary>
        public static FactureEntity GetByNumeroCommande(string databasefile, int numeroCommande)
        {
            return DAOBase<FactureDAO, FactureEntity>.Instance.GetByNumeroCommande(databasefile, numeroCommande);
        }
    }
}
