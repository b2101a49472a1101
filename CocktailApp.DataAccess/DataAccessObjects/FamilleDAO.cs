/*
 * Adds to the base CRUD a fetch of families by grouping code.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class FamilleDAO : DAOBase<FamilleDAO, FamilleEntity>
    {
        public List<FamilleEntity> GetAllByCodeRegroupementFamille(string databasefile, int codeRegroupementFamille)
        {
            // The grouping code is matched against the CodeRgptFamille column.
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<FamilleEntity>("select * from Famille where CodeRgptFamille = ? ", codeRegroupementFamille);
        }
    }
}
