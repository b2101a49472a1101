/*
 * Lists Remise rows that match either the client code or the category code. Unlike the Promotion
 * and RemiseQuantitative queries, no type column limits which code a row is tested on, so a row
 * matching either code is returned.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class RemiseDAO : DAOBase<RemiseDAO, RemiseEntity>
    {
		public List<RemiseEntity> GetAllByCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeClient, int codeCategorieProfessionnelle)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<RemiseEntity>("select * from Remise where CodeClient = ? or CodeCategorieProfessionnelle = ?", new object[] { codeClient, codeCategorieProfessionnelle });
		}
	}
}
