/*
 * Adds to the base CRUD a fetch of every line of one invoice, by CodeFacture.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class FactureLigneDAO : DAOBase<FactureLigneDAO, FactureLigneEntity>
    {
        /// <summary>
        /// Rows come back in no guaranteed order.
        /// </summary>
        public List<FactureLigneEntity> GetAllByCodeFacture(string databasefile, int codeFacture)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<FactureLigneEntity>("select * from FactureLigne where CodeFacture = ?", codeFacture);
        }
    }
}
