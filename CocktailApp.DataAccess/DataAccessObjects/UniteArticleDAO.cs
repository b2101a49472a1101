using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class UniteArticleDAO : DAOBase<UniteArticleDAO, UniteArticleEntity>
    {
		public UniteArticleEntity GetByCodeUniteArticle(string databasefile, string codeUniteArticle)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<UniteArticleEntity>("select * from UniteArticle where CodeUniteArticle = ?", new object[] { codeUniteArticle }).SingleOrDefault();
		}
	}
}
