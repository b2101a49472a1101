/*
 * Forwards comment records attached to orders to CommandeCommentaireDAO.Instance, one static
 * method per DAO call, with arguments and results passed through untouched. Besides the shared
 * create, read, write and delete set, it adds lookups and bulk changes keyed by an order code,
 * optionally narrowed by a line code. These are a list read by order, a single read matched on
 * order, emplacement, line and three impression fields, a re-keying of comments from one order
 * code to another, and a delete by order. The two bulk methods default codeLigne to 0, so calls
 * that omit it send 0 to the DAO.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class CommandeCommentaireBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            CommandeCommentaireDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        public static CommandeCommentaireEntity Get(string databasefile, int id)
        {
            return CommandeCommentaireDAO.Instance.Get(databasefile, id);
        }
        public static List<CommandeCommentaireEntity> GetAll(string databasefile)
        {
            return CommandeCommentaireDAO.Instance.GetAll(databasefile);
        }
        public static int Insert(string databasefile, CommandeCommentaireEntity item)
        {
            return CommandeCommentaireDAO.Instance.Insert(databasefile, item);
        }
        public static int InsertAll(string databasefile, IEnumerable<CommandeCommentaireEntity> items)
        {
            return CommandeCommentaireDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, CommandeCommentaireEntity item)
        {
            return CommandeCommentaireDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<CommandeCommentaireEntity> items)
        {
            return CommandeCommentaireDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, CommandeCommentaireEntity item)
        {
            return CommandeCommentaireDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<CommandeCommentaireEntity> items)
        {
            return CommandeCommentaireDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return CommandeCommentaireDAO.Instance.Delete(databasefile, id);
        }
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return CommandeCommentaireDAO.Instance.Delete(databasefile, ids);
        }
        public static int DeleteAll(string databasefile)
        {
            return CommandeCommentaireDAO.Instance.DeleteAll(databasefile);
        }
        public static List<CommandeCommentaireEntity> GetAllByCodeCommande(string databasefile, int CodeCommande)
        {
            return CommandeCommentaireDAO.Instance.GetAllByCodeCommande(databasefile, CodeCommande);
        }
        /// <summary>
        /// All seven arguments go to the DAO in the same order. The three impression values are
        /// typed string rather than bool, so callers pass them as text, and only the DAO decides
        /// how they are matched.
        /// </summary>
        public static CommandeCommentaireEntity GetByCodeCommandeAndEmplacementAndCodeLigne(string databasefile, int codeCommande, string emplacement, int codeLigne,
            string impressionFacture, string impressionBordereau, string impressionLivreur)
        {
            return CommandeCommentaireDAO.Instance.GetByCodeCommandeAndEmplacementAndCodeLigne(databasefile, codeCommande, emplacement, codeLigne,
                impressionFacture, impressionBordereau, impressionLivreur);
        }
        /// <summary>
        /// Omitting codeLigne is the same as passing 0. For example, UpdateCodeCommande(file, 12,
        /// 15) forwards codeCommande 12, codeCommandeNew 15 and codeLigne 0. Whether 0 narrows or
        /// widens the match is up to the DAO.
        /// </summary>
        public static int UpdateCodeCommande(string databasefile, int codeCommande, int codeCommandeNew, int codeLigne = 0)
        {
            return CommandeCommentaireDAO.Instance.UpdateCodeCommande(databasefile, codeCommande, codeCommandeNew, codeLigne);
        }
        /// <summary>
        /// Shares the codeLigne default of 0 with UpdateCodeCommande, so both methods, called
        /// without it, forward the same pair of keys for a given order code.
        /// </summary>
        public static int DeleteWhereCodeCommande(string databasefile, int codeCommande, int codeLigne = 0)
        {
            return CommandeCommentaireDAO.Instance.DeleteWhereCodeCommande(databasefile, codeCommande, codeLigne);
        }
    }
}
