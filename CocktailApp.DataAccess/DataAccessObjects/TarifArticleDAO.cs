/*
 * Finds the price row for one article under one tariff; FindWithQuery yields the first matching
 * row, or null when the pair has none.
 */
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class TarifArticleDAO : DAOBase<TarifArticleDAO, TarifArticleEntity>
    {
		public TarifArticleEntity GetByCodeArticleAndCodeTarif(string databasefile, int codeArticle, int codeTarif)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).FindWithQuery<TarifArticleEntity>("select * from TarifArticle where CodeArticle = ? and CodeTarif = ?", new object[] { codeArticle, codeTarif });
		}
	}
}
