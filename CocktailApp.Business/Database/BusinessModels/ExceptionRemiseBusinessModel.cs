/*
 * Routes each ExceptionRemiseEntity operation through DAOBase<ExceptionRemiseDAO,
 * ExceptionRemiseEntity>.Instance. Every static method passes its arguments on in order and
 * returns the DAO's result unchanged. The class has no fields, so the only state involved lives
 * behind Instance and in the per-call database file path. No checks or exception handling are
 * added, so the behaviour of these methods is defined by the DAO.
 */
using System.Collections.Generic;

using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ExceptionRemiseBusinessModel
    {
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.CreateTable(databasefile, forceMigration);
        }
        
        public static ExceptionRemiseEntity Get(string databasefile, int id)
        {
            // The result is returned exactly as the DAO produced it, so callers must handle
            // whatever the DAO returns for an id that has no row.
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.Get(databasefile, id);
            return result;
        }

        public static List<ExceptionRemiseEntity> GetAll(string databasefile)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.GetAll(databasefile);
            return result;
        }

        public static int Insert(string databasefile, ExceptionRemiseEntity item)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.Insert(databasefile, item);
            return result;
        }
        public static int InsertAll(string databasefile, IEnumerable<ExceptionRemiseEntity> items)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.InsertAll(databasefile, items);
            return result;
        }

        public static int InsertOrReplace(string databasefile, ExceptionRemiseEntity item)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.InsertOrReplace(databasefile, item);
            return result;
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ExceptionRemiseEntity> items)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.InsertOrReplaceAll(databasefile, items);
            return result;
        }
        
        public static int Update(string databasefile, ExceptionRemiseEntity item)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.Update(databasefile, item);
            return result;
        }
        public static int UpdateAll(string databasefile, IEnumerable<ExceptionRemiseEntity> items)
        {
            // UpdateAll forwards the sequence without enumerating it, so a sequence modified after
            // it is built is read in its later state.
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.UpdateAll(databasefile, items);
            return result;
        }

        public static int Delete(string databasefile, int id)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.Delete(databasefile, id);
            return result;
        }

        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            // This overload and Delete(string, int) differ only in the second parameter type, so
            // an int argument resolves to the single-id form.
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.Delete(databasefile, ids);
            return result;
        }
        
        public static int DeleteAll(string databasefile)
        {
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.DeleteAll(databasefile);
            return result;
        }


        public static List<ExceptionRemiseEntity> GetAllByCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeClient, int codeCategorieProfessionnelle)
        {
            // Both codes are int and are forwarded positionally, so passing
            // codeCategorieProfessionnelle first compiles without error. Named arguments make the
            // order explicit. The Or in the name is not enforced here, and how the two codes
            // combine is decided by the DAO.
            var result = DAOBase<ExceptionRemiseDAO, ExceptionRemiseEntity>.Instance.GetAllByCodeClientOrCodeCategorieProfessionnelle(databasefile, codeClient, codeCategorieProfessionnelle);
            return result;
        }
    }
}
