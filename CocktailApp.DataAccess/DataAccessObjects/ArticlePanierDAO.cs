/*
 * Returns every ArticlePanier row for one article code from the given SQLite database file, read
 * through the connection from SQLiteDatabase.Instance; the list is empty when no row matches.
 */
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticlePanierDAO : DAOBase<ArticlePanierDAO, ArticlePanierEntity>
    {
        public List<ArticlePanierEntity> GetAllByCodeArticle(string databasefile, int codeArticle)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticlePanierEntity>("select * from ArticlePanier where CodeArticle = ?", codeArticle);
        }
    }
}
