/*
 * Exposes CommandeDonneEntity storage as static methods. Each method forwards its arguments,
 * unchanged and in the same order, to the same-named method on DAOBase<CommandeDonneDAO,
 * CommandeDonneEntity>.Instance and returns that result as is. The class has no fields, and the
 * database file path is supplied on every call rather than stored. Nothing is validated and
 * nothing is caught here, so null items, empty sequences and DAO exceptions reach the caller
 * exactly as the DAO produces them.
 */
using System.Collections.Generic;

using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class CommandeDonneBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            // CreateTable is the only method here that returns nothing, and forceMigration is
            // passed straight through, so its effect is decided entirely by the DAO.
            DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static CommandeDonneEntity Get(string databasefile, int id)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.Get(databasefile, id);
            return result;
        }

        public static List<CommandeDonneEntity> GetAll(string databasefile)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.GetAll(databasefile);
            return result;
        }

        public static int Insert(string databasefile, CommandeDonneEntity item)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.Insert(databasefile, item);
            return result;
        }
        public static int InsertAll(string databasefile, IEnumerable<CommandeDonneEntity> items)
        {
            // The items sequence is not enumerated or copied here, so a lazily built sequence is
            // evaluated only when the DAO walks it.
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.InsertAll(databasefile, items);
            return result;
        }

        public static int InsertOrReplace(string databasefile, CommandeDonneEntity item)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.InsertOrReplace(databasefile, item);
            return result;
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<CommandeDonneEntity> items)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.InsertOrReplaceAll(databasefile, items);
            return result;
        }
        
        public static int Update(string databasefile, CommandeDonneEntity item)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.Update(databasefile, item);
            return result;
        }
        public static int UpdateAll(string databasefile, IEnumerable<CommandeDonneEntity> items)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.UpdateAll(databasefile, items);
            return result;
        }

        public static int Delete(string databasefile, int id)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.Delete(databasefile, id);
            return result;
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            // IEnumerable<T> covariance applies only to reference types, so a List<int> of ids
            // will not compile against this overload. Box the keys first, for example with
            // ids.Cast<object>().
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.Delete(databasefile, ids);
            return result;
        }
        
        public static int DeleteAll(string databasefile)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.DeleteAll(databasefile);
            return result;
        }


        public static List<CommandeDonneEntity> GetAllByCodeCommande(string databasefile, int CodeCommande)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.GetAllByCodeCommande(databasefile, CodeCommande);
            return result;
        }

        public static CommandeDonneEntity GetByCodeCommandeAndCodeLigne(string databasefile, int codeCommande, int codeLigne)
        {
            // Both keys are int, so swapping codeCommande and codeLigne at a call site compiles
            // silently. Named arguments guard against that.
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.GetByCodeCommandeAndCodeLigne(databasefile, codeCommande, codeLigne);
            return result;
        }

        /// <summary>
        /// The default codeLigne = 0 is copied into each caller at compile time, so changing it
        /// here affects only callers that are recompiled. What 0 selects is left to the DAO.
        /// </summary>
        public static int UpdateCodeCommande(string databasefile, int codeCommande, int codeCommandeNew, int codeLigne = 0)
        {
            var result = DAOBase<CommandeDonneDAO, CommandeDonneEntity>.Instance.UpdateCodeCommande(databasefile, codeCommande, codeCommandeNew, codeLigne);
            return result;
        }
    }
}
