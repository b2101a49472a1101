/*
 * Reads and prunes TransfertLigne rows, which point to Transfert rows through CodeTransfert.
 * GetLast picks the highest Code for a table name and status flags, and a 0 from coalesce means no
 * match and gives null. The delete methods return the number of rows they removed.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Enums;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class TransfertLigneDAO : DAOBase<TransfertLigneDAO, TransfertLigneEntity>
    {
		public TransfertLigneEntity GetLast(string databasefile, string tablenom, TransfertStatutEnum transfertStatut)
		{
			TransfertLigneEntity transfertLigneEntity = null;
			var conn = SQLiteDatabase.Instance.GetConnection(databasefile);

			// TableNom must match exactly, while Statut & ? keeps every row that shares any bit
			// with the requested status.
			var code = conn.ExecuteScalar<int>("select coalesce(max(Code), 0) from TransfertLigne where TableNom = ? and Statut & ?", new object[] { tablenom, transfertStatut });
			if (code != 0)
			{
				transfertLigneEntity = Get(databasefile, code);
			}

			return transfertLigneEntity;
		}

		public int DeleteAllBefore(string databasefile, string started)
		{
			// The started value is bound as text. If Started holds text, SQLite compares the two
			// character by character, so the result follows time only when both use the same
			// sortable format.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("delete from TransfertLigne where Started <= ?", new object[] { started });
		}

		public int DeleteAllOrphans(string databasefile)
		{
			// Removes lines whose CodeTransfert no longer names any Transfert row, such as the
			// lines left behind by TransfertDAO.DeleteAllBefore. To catch those lines, it has to
			// run after that delete.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("delete from TransfertLigne where CodeTransfert not in (select Code from Transfert)");
		}

		public List<TransfertLigneEntity> GetByCodeTransfert(string databasefile, int codeTransfert)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<TransfertLigneEntity>("select * from TransfertLigne where CodeTransfert = ?", new object[] { codeTransfert });
		}
	}
}
