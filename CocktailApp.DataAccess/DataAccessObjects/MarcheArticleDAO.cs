/*
 * Lists every MarcheArticle row whose CodeMarche equals the given code, and returns an empty list
 * rather than null when none match.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class MarcheArticleDAO : DAOBase<MarcheArticleDAO, MarcheArticleEntity>
    {
		public List<MarcheArticleEntity> GetAllByCodeMarche(string databasefile, int codeMarche)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<MarcheArticleEntity>("select * from MarcheArticle where CodeMarche = ?", new object[] { codeMarche });
		}
	}
}
