/*
 * Reads one client's ArticleClient rows from the given SQLite file through the per-file connection
 * cached by SQLiteDatabase.
 */
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using System.Collections.Generic;
using SQLite;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticleClientDAO : DAOBase<ArticleClientDAO, ArticleClientEntity>
    {
        public List<ArticleClientEntity> GetAllByCodeClient(string databasefile, int codeClient)
        {
            // The ? placeholder binds codeClient as a parameter; a code with no rows yields an
            // empty list.
            List<ArticleClientEntity> listAC = SQLiteDatabase.Instance.GetConnection(databasefile)
                 .Query<ArticleClientEntity>("select * from ArticleClient where CodeClient = ?", codeClient);
            return listAC;
        }
    }
}
