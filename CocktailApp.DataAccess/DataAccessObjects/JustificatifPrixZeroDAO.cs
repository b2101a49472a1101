/*
 * Looks up one JustificatifPrixZero row by its text code CodeJustificatifPrixZero.
 */
using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;


namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class JustificatifPrixZeroDAO : DAOBase<JustificatifPrixZeroDAO, JustificatifPrixZeroEntity>
    {
		public JustificatifPrixZeroEntity GetByCodeJustificatifPrixZero(string databasefile, string codeJustificatifPrixZero)
		{
			// SingleOrDefault returns null when no row matches and throws
			// InvalidOperationException when two or more rows share the code.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<JustificatifPrixZeroEntity>("select * from JustificatifPrixZero where CodeJustificatifPrixZero = ?", new object[] { codeJustificatifPrixZero }).SingleOrDefault();
		}
	}
}
