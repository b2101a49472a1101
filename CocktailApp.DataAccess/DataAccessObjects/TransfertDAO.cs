/*
 * Finds the latest Transfert row that matches the type and status flags, and deletes the rows
 * started at or before a given value.
 */
using System;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class TransfertDAO : DAOBase<TransfertDAO, TransfertEntity>
    {
		public TransfertEntity GetLast(string databasefile, TransfertTypeEnum transfertType, TransfertStatutEnum transfertStatut)
		{
			TransfertEntity transfertEntity = null;
			var conn = SQLiteDatabase.Instance.GetConnection(databasefile);
			var code = 0;

			// Type & ? and Statut & ? are bitwise tests that pass when the column shares any bit
			// with the argument: a Statut of 6 matches a requested 2, since 6 & 2 = 2. The
			// coalesce turns an empty match into 0, which skips Get and leaves null.
			code = conn.ExecuteScalar<int>("select coalesce(max(Code), 0) from Transfert where Type & ? and Statut & ?", new object[] { transfertType, transfertStatut }); 
			if (code != 0)
			{
				transfertEntity = Get(databasefile, code);
			}

			return transfertEntity;
		}

		public int DeleteAllBefore(string databasefile, string started)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("delete from Transfert where Started <= ?", new object[] { started });
		}
	}
}
