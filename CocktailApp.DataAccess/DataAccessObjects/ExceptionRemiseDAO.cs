/*
 * Fetches discount exceptions for a client or a professional category.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ExceptionRemiseDAO : DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>
    {
        /// <summary>
        /// Rows matching either code are returned together. Unlike ArticleSuggere, a code of 0 is
        /// not treated as applying to all.
        /// </summary>
        public List<ExceptionRemiseEntity> GetAllByCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeClient, int codeCategorieProfessionnelle)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ExceptionRemiseEntity>("select * from ExceptionRemise where CodeClient = ? or CodeCategorieProfessionnelle = ?", codeClient, codeCategorieProfessionnelle);
        }
    }
}
