/*
 * Lists PrixSpecial rows for one client code, or in the overload for either of two client codes.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class PrixSpecialDAO : DAOBase<PrixSpecialDAO, PrixSpecialEntity>
    {
		public List<PrixSpecialEntity> GetAllByCodeCient(string databasefile, int codeClient)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<PrixSpecialEntity>("select * from PrixSpecial where CodeClient = ?", new object[] { codeClient });
		}

		public List<PrixSpecialEntity> GetAllByCodeCient(string databasefile, int codeClient, int codeClientPrixSpecial)
		{
			// Rows for both codes come back together in one list, with no order requested. If
			// codeClientPrixSpecial equals codeClient, this returns the same rows as the one-code
			// overload.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<PrixSpecialEntity>("select * from PrixSpecial where CodeClient = ? or CodeClient = ?", new object[] { codeClient, codeClientPrixSpecial });
		}
	}
}
