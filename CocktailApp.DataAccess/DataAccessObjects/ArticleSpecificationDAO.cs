/*
 * Reads ArticleSpecification rows through the connection for a given database file; generic CRUD
 * and table migration come from DAOBase.
 */
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticleSpecificationDAO : DAOBase<ArticleSpecificationDAO, ArticleSpecificationEntity>
    {
        /// <summary>
        /// Returns the first row whose CodeArticle matches, or null when none does; any further
        /// matches are ignored.
        /// </summary>
        public ArticleSpecificationEntity GetByCodeArticle(string databasefile, int codeArticle)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ArticleSpecificationEntity>("select * from ArticleSpecification where CodeArticle = ?", codeArticle).FirstOrDefault();
        }
    }
}
