/*
 * Adds to the base CRUD a lookup of every warehouse of one company. The company code is a string,
 * unlike the int codes elsewhere.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class EntrepotDAO : DAOBase<EntrepotDAO, EntrepotEntity>
    {
        public List<EntrepotEntity> GetAllByCodeSociete(string databasefile, string codeSociete)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<EntrepotEntity>("select * from Entrepot where CodeSociete = ?", codeSociete);
        }
    }
}
