/*
 * Lists the RegroupementArticle rows whose CodeParent equals the given code; an unknown code
 * yields an empty list, not null.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class RegroupementArticleDAO : DAOBase<RegroupementArticleDAO, RegroupementArticleEntity>
    {
		public List<RegroupementArticleEntity> GetAllByCodeParent(string databasefile, int codeParent)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<RegroupementArticleEntity>("select * from RegroupementArticle where CodeParent = ?", new object[] { codeParent });
		}
	}
}
