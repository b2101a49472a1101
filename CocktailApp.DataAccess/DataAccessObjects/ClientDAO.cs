/*
 * Client access that adds a lookup of the first client by code and a delete of every client except
 * given codes.
 */
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ClientDAO : DAOBase<ClientDAO, ClientEntity>
    {
        /// <summary>
        /// The client with the smallest Code wins; returns null if the table is empty.
        /// </summary>
        public ClientEntity GetFirst(string databasefile)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ClientEntity>("select * from Client order by Code").FirstOrDefault();
        }

        public int DeleteAllExcept(string databasefile, object id)
        {
            var db = SQLiteDatabase.Instance.GetConnection(databasefile);
            // A sequence of ints is joined into the SQL text, so [3, 8] gives not in (3,8). Any
            // other id is bound as a single parameter.
            if (id is IEnumerable<int> ids)
            {
                return db.Execute("delete from Client where Code not in (" + string.Join(",", ids) + ")");
            }

            return db.Execute("delete from Client where Code not in (?)", id);
        }
    }
}
