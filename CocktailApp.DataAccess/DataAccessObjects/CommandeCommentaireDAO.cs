/*
 * Reads and maintains the comments attached to an order, keyed by order code and optionally by
 * line code. Besides lookups, it can move comments to another order code or delete them. Both can
 * act on the whole order or on one line, and a line code of 0 selects every line.
 */
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class CommandeCommentaireDAO : DAOBase<CommandeCommentaireDAO, CommandeCommentaireEntity>
    {
        public List<CommandeCommentaireEntity> GetAllByCodeCommande(string databasefile, int codeCommande)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeCommentaireEntity>("select * from CommandeCommentaire where CodeCommande = ?", codeCommande);
        }

        /// <summary>
        /// All six values must match exactly, and the three impression flags are compared as
        /// strings. Returns the first such row, or null if there is none.
        /// </summary>
        public CommandeCommentaireEntity GetByCodeCommandeAndEmplacementAndCodeLigne(string databasefile, int codeCommande, string emplacement, int codeLigne, string impressionFacture, string impressionBordereau, string impressionLivreur)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeCommentaireEntity>("select * from CommandeCommentaire where CodeCommande = ? and Emplacement = ? and CodeLigne = ? and ImpressionFacture = ? and ImpressionBordereau = ? and ImpressionLivreur = ?", codeCommande, emplacement, codeLigne, impressionFacture, impressionBordereau, impressionLivreur).FirstOrDefault();
        }
        
        public int UpdateCodeCommande(string databasefile, int codeCommande, int codeCommandeNew, int codeLigne = 0)
        {
            return codeLigne == 0
                ? SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update CommandeCommentaire set CodeCommande = ? where CodeCommande = ?", codeCommandeNew, codeCommande)
                : SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update CommandeCommentaire set CodeCommande = ? where CodeCommande = ? and CodeLigne = ?", codeCommandeNew, codeCommande, codeLigne);
        }

        public int DeleteWhereCodeCommande(string databasefile, int codeCommande, int codeLigne = 0)
        {
            // Uses the same line rule as UpdateCodeCommande: 0 deletes all comments of the order,
            // any other value deletes only that line's. Returns the number of rows deleted.
            return codeLigne == 0
                ? SQLiteDatabase.Instance.GetConnection(databasefile).Execute("delete from CommandeCommentaire where CodeCommande = ?", codeCommande)
                : SQLiteDatabase.Instance.GetConnection(databasefile).Execute("delete from CommandeCommentaire where CodeCommande = ? and CodeLigne = ?", codeCommande, codeLigne);
        }
    }
}
