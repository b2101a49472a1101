/*
 * Offers static access to FactureLigneEntity persistence by handing every call, with its database
 * file path, to DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance and returning what it gives
 * back. It stores nothing between calls and adds no checks, so nulls, empty sequences and
 * exceptions are handled, or not, by the data-access object. The one operation beyond the common
 * set fetches lines by invoice code, which lets callers load the lines belonging to a given
 * invoice without reading the whole table.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class FactureLigneBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static FactureLigneEntity Get(string databasefile, int id)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.Get(databasefile, id);
        }

        public static List<FactureLigneEntity> GetAll(string databasefile)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, FactureLigneEntity item)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.Insert(databasefile, item);
        }

        /// <summary>
        /// The whole sequence is handed over as one argument, so whether it is enumerated once,
        /// inside a transaction, or at all when empty is up to the data-access object.
        /// </summary>
        public static int InsertAll(string databasefile, IEnumerable<FactureLigneEntity> items)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, FactureLigneEntity item)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<FactureLigneEntity> items)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, FactureLigneEntity item)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<FactureLigneEntity> items)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Key values arrive as objects, so an int collection has to be converted (for example
        /// ids.Cast&lt;object&gt;()) before the call compiles, because IEnumerable&lt;int&gt; is
        /// not an IEnumerable&lt;object&gt;.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// Filtering by invoice code happens in the data-access object; this method only forwards
        /// the code and returns its list without copying or sorting it.
        /// </summary>
        public static List<FactureLigneEntity> GetAllByCodeFacture(string databasefile, int codeFacture)
        {
            return DAOBase<FactureLigneDAO, FactureLigneEntity>.Instance.GetAllByCodeFacture(databasefile, codeFacture);
        }

    }
}
