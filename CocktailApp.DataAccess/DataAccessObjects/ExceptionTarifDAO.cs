/*
 * Adds to the base CRUD a fetch of all price exceptions of one client, matched on CodeClient only.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ExceptionTarifDAO : DAOBase<ExceptionTarifDAO, ExceptionTarifEntity>
    {
        public List<ExceptionTarifEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            // Returns an empty list when the client has none.
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ExceptionTarifEntity>("select * from ExceptionTarif where CodeClient = ?", codeClient);
        }
    }
}
