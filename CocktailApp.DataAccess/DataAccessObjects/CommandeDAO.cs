/*
 * Queries orders by client and by status, and updates only the Statut column of one order.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class CommandeDAO : DAOBase<CommandeDAO, CommandeEntity>
    {
        public List<CommandeEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeEntity>("select * from Commande where CodeClient = ?", codeClient);
        }

        public List<CommandeEntity> GetAllByStatut(string databasefile, CommandeStatutEnum statut)
        {
            // The enum value is bound as a parameter and compared with Statut in the form
            // sqlite-net stores it.
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeEntity>("select * from Commande where Statut = ?", statut);
        }

        public int UpdateStatut(string databasefile, int codeCommande, CommandeStatutEnum statut)
        {
            // Returns the number of rows whose Code matches, which is 0 when there is none. Other
            // columns keep their values.
            return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update Commande set Statut = ? where Code = ?", statut, codeCommande);
        }
    }
}
