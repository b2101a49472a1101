/*
 * Lists every RemiseQuantitativeCumul row for one client code, with no wildcard or shared rows, so
 * a client without rows gets an empty list.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class RemiseQuantitativeCumulDAO : DAOBase<RemiseQuantitativeCumulDAO, RemiseQuantitativeCumulEntity>
    {
		public List<RemiseQuantitativeCumulEntity> GetAllByCodeClient(string databasefile, int codeClient)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<RemiseQuantitativeCumulEntity>("select * from RemiseQuantitativeCumul where CodeClient = ?", new object[] { codeClient });
		}
	}
}
