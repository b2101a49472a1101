/*
 * Reads Image rows from the SQLite database named by databasefile, filtering on Type alone, on
 * Type and CodeFichier, or on those two plus Ordre. Each query binds its arguments in order to the
 * ? placeholders, so the order of values in each array must follow the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ImageDAO : DAOBase<ImageDAO, ImageEntity>
    {
		public List<ImageEntity> GetByTypeAndCodeFichier(string databasefile, string type, int codeFichier)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ImageEntity>("select * from Image where Type = ? and CodeFichier = ?", new object[] { type, codeFichier });
		}

		public ImageEntity GetByTypeAndCodeFichierAndOrdre(string databasefile, string type, int codeFichier, int ordre)
		{
			// When several rows share Type, CodeFichier and Ordre, only the first row the query
			// yields is kept, and no match gives null.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ImageEntity>("select * from Image where Type = ? and CodeFichier = ? and Ordre = ?", new object[] { type, codeFichier, ordre }).FirstOrDefault();
		}

		public List<ImageEntity> GetAllByType(string databasefile, string type)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ImageEntity>("select * from Image where Type = ?", new object[] { type });
		}
	}
}
