/*
 * Reads order data rows by order and by line, and can re-key them to another order code. A line
 * code of 0 stands for every line of the order.
 */
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class CommandeDonneDAO : DAOBase<CommandeDonneDAO, CommandeDonneEntity>
    {
        public List<CommandeDonneEntity> GetAllByCodeCommande(string databasefile, int codeCommande)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeDonneEntity>("select * from CommandeDonne where CodeCommande = ?", codeCommande);
        }

        public CommandeDonneEntity GetByCodeCommandeAndCodeLigne(string databasefile, int codeCommande, int codeLigne)
        {
            // Returns the first row for the order and line, or null when none exists.
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeDonneEntity>("select * from CommandeDonne where CodeCommande = ? and CodeLigne = ?", codeCommande, codeLigne).FirstOrDefault();
        }
        
        public int UpdateCodeCommande(string databasefile, int codeCommande, int codeCommandeNew, int codeLigne = 0)
        {
            return codeLigne == 0
                ? SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update CommandeDonne set CodeCommande = ? where CodeCommande = ?", codeCommandeNew, codeCommande)
                : SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update CommandeDonne set CodeCommande = ? where CodeCommande = ? and CodeLigne = ?", codeCommandeNew, codeCommande, codeLigne);
        }
    }
}
