/*
 * Adds to the base CRUD a fetch of every line of one order.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class CommandeLigneDAO : DAOBase<CommandeLigneDAO, CommandeLigneEntity>
    {
        /// <summary>
        /// The query has no order by, so the list comes back in whatever order SQLite returns.
        /// </summary>
        public List<CommandeLigneEntity> GetAllByCodeCommande(string databasefile, int codeCommande)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<CommandeLigneEntity>("select * from CommandeLigne where CodeCommande = ?", codeCommande);
        }
    }
}
