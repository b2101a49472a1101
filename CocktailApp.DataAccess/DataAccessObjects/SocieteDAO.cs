/*
 * Returns the Societe row with the given CodeSociete. When several rows share that code, the
 * descending sort makes the one with the highest Code win, and no match gives null.
 */
using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class SocieteDAO : DAOBase<SocieteDAO, SocieteEntity>
    {
		public SocieteEntity GetByCodeSociete(string databasefile, string codeSociete)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<SocieteEntity>("select * from Societe where CodeSociete = ? order by Code desc", new object[] { codeSociete }).FirstOrDefault();
		}
	}
}
