/*
 * Adds invoice lookups by client and by order number to the base CRUD.
 */
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class FactureDAO : DAOBase<FactureDAO, FactureEntity>
    {
        public List<FactureEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<FactureEntity>("select * from Facture where CodeClient = ?", codeClient);
        }

        /// <summary>
        /// When several invoices share an order number, only the first one SQLite returns comes
        /// back; when there is none, the result is null.
        /// </summary>
        public FactureEntity GetByNumeroCommande(string databasefile, int numeroCommande)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<FactureEntity>("select * from Facture where NumeroCommande = ?", numeroCommande).FirstOrDefault();
        }
    }
}
