/*
 * Reads and updates Utilisateur rows: the most recent login, the demo-mode user, and the user for
 * a device and company code. It also writes the AppCenterUUID and OneSignalPlayerID values onto
 * every non-demo row.
 */
using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class UtilisateurDAO : DAOBase<UtilisateurDAO, UtilisateurEntity>
    {
		public UtilisateurEntity GetLastLogin(string databasefile)
		{
			// DernierLogin is sorted descending, so the latest login comes first; an empty table
			// yields null.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<UtilisateurEntity>("select * from Utilisateur order by DernierLogin desc").FirstOrDefault();
		}

		public UtilisateurEntity GetModeDemo(string databasefile)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<UtilisateurEntity>("select * from Utilisateur where ModeDemo = 1").FirstOrDefault();
		}

		public int UpdateAppCenterUUID(string databasefile, string appCenterUUID)
		{
			// Updates every row whose ModeDemo is not 1 and returns the count. Rows whose ModeDemo
			// is NULL are skipped as well, because NULL <> 1 is not true in SQL.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update Utilisateur set AppCenterUUID = ? where ModeDemo <> 1", new object[] { appCenterUUID });
		}

		public int UpdateOneSignalPlayerID(string databasefile, string oneSignalPlayerID)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Execute("update Utilisateur set OneSignalPlayerID = ? where ModeDemo <> 1", new object[] { oneSignalPlayerID });
		}

		public UtilisateurEntity GetByDeviceIdAndCodeSociete(string databasefile, string deviceId, string codeSociete)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<UtilisateurEntity>("select * from Utilisateur where DeviceId = ? and CodeSociete = ?", new object[] { deviceId, codeSociete }).FirstOrDefault();
		}
	}
}
