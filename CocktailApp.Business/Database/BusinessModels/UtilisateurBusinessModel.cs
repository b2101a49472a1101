/*
 * Static pass-through layer for utilisateur records: almost every method forwards its arguments
 * unchanged to the shared UtilisateurDAO.Instance and returns that result. The databasefile
 * argument is passed on each call, so the class holds no state and callers choose the database
 * each time. DeleteAll is the one exception, since it chains two DAO calls in a fixed order.
 * Beyond the usual CRUD calls, the remaining methods fetch special rows or update single fields
 * through the DAO.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class UtilisateurBusinessModel
    {
        
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            UtilisateurDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static UtilisateurEntity Get(string databasefile, int id)
        {
            return UtilisateurDAO.Instance.Get(databasefile, id);
        }

        public static List<UtilisateurEntity> GetAll(string databasefile)
        {
            return UtilisateurDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, UtilisateurEntity item)
        {
            return UtilisateurDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<UtilisateurEntity> items)
        {
            return UtilisateurDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, UtilisateurEntity item)
        {
            return UtilisateurDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<UtilisateurEntity> items)
        {
            return UtilisateurDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, UtilisateurEntity item)
        {
            return UtilisateurDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<UtilisateurEntity> items)
        {
            return UtilisateurDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return UtilisateurDAO.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return UtilisateurDAO.Instance.Delete(databasefile, ids);
        }

        /// <summary>
        /// The count from the delete is kept and returned, while the reset's own result is
        /// discarded. Because the reset comes after the delete, an exception from the delete means
        /// the reset never runs.
        /// </summary>
        public static int DeleteAll(string databasefile)
        {
            //On delete les dernieres connexions
            var result = UtilisateurDAO.Instance.DeleteAll(databasefile);

            //On reset l'auto-increment des dernieres connexions
            UtilisateurDAO.Instance.ResetAutoIncrement(databasefile);

            //On renvoit le résultat
            return result;
        }


        /// <summary>
        /// GetLastLogin and GetModeDemo take no key beyond the database, so the DAO alone decides
        /// which row they return.
        /// </summary>
        public static UtilisateurEntity GetLastLogin( string databasefile )
		{
            return UtilisateurDAO.Instance.GetLastLogin(databasefile);
        }
        public static UtilisateurEntity GetModeDemo( string databasefile )
		{
            return UtilisateurDAO.Instance.GetModeDemo(databasefile);
        }		
        /// <summary>
        /// This method and UpdateOneSignalPlayerID receive only the new value and no user id, so
        /// the DAO decides which rows change; the int returned is the DAO's.
        /// </summary>
        public static int UpdateAppCenterUUID(string databasefile, string appCenterUUID )
		{
            return UtilisateurDAO.Instance.UpdateAppCenterUUID(databasefile, appCenterUUID);
        }
        public static int UpdateOneSignalPlayerID(string databasefile, string oneSignalPlayerID )
		{
            return UtilisateurDAO.Instance.UpdateOneSignalPlayerID(databasefile, oneSignalPlayerID);
        }
        /// <summary>
        /// Both deviceId and codeSociete are forwarded as given, with no null or empty check at
        /// this level.
        /// </summary>
        public static UtilisateurEntity GetByDeviceIdAndCodeSociete( string databasefile, string deviceId, string codeSociete )
		{
            return UtilisateurDAO.Instance.GetByDeviceIdAndCodeSociete(databasefile, deviceId, codeSociete);
        }		
    }
}
