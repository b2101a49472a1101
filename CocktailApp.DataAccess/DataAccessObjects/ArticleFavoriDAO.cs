/*
 * Looks up one client's favourite row for an article and favourite type in the given SQLite
 * database file. It returns the first such row with a positive Quantite, or null when none has
 * one.
 */
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using System.Linq;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticleFavoriDAO : DAOBase<ArticleFavoriDAO, ArticleFavoriEntity>
    {
        public ArticleFavoriEntity GetByCodeArticleAndCodeClientAndTypeFavori(string databasefile, int codeArticle, int codeClient, string typeFavori)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticleFavoriEntity>("select * from ArticleFavori where CodeArticle = ? and CodeClient = ? and TypeFavori = ? and Quantite > 0", codeArticle, codeClient, typeFavori).FirstOrDefault();
        }
    }
}
