/*
 * Forwards reads and writes of ImageEntity records to DAOBase<ImageDAO, ImageEntity>.Instance. On
 * top of the same create, get, insert, update and delete calls the other business models expose,
 * it adds three lookups by type, file code and order. Each method hands its arguments over
 * unchanged and returns the DAO's result without keeping any state of its own, so the database
 * file path given with each call is the only thing that selects where data is read or written.
 */
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;
using System.Collections.Generic;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ImageBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<ImageDAO, ImageEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        public static ImageEntity Get(string databasefile, int id)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.Get(databasefile, id);
        }

        public static List<ImageEntity> GetAll(string databasefile)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, ImageEntity item)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<ImageEntity> items)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, ImageEntity item)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ImageEntity> items)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, ImageEntity item)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<ImageEntity> items)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.Delete(databasefile, id);
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// Filters on both type and codeFichier and returns a list, so one file code can yield
        /// several images under a type; the ordre argument of the next method narrows this to a
        /// single entity.
        /// </summary>
        public static List<ImageEntity> GetByTypeAndCodeFichier(string databasefile, string type, int codeFichier)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.GetByTypeAndCodeFichier(databasefile, type, codeFichier);
        }

        /// <summary>
        /// Returns one ImageEntity for the type, codeFichier and ordre triple; what comes back when
        /// no row matches, or when several match, is decided by the DAO.
        /// </summary>
        public static ImageEntity GetByTypeAndCodeFichierAndOrdre(string databasefile, string type, int codeFichier, int ordre)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.GetByTypeAndCodeFichierAndOrdre(databasefile, type, codeFichier, ordre);
        }
        /// <summary>
        /// Filters on type alone, so the result can span every codeFichier and ordre stored under
        /// that type.
        /// </summary>
        public static List<ImageEntity> GetAllByType(string databasefile, string type)
        {
            return DAOBase<ImageDAO, ImageEntity>.Instance.GetAllByType(databasefile, type);
        }
    }
}
