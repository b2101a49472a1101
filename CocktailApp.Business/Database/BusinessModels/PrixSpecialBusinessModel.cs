/*
 * Routes PrixSpecialEntity storage calls through static methods that hand their arguments
 * unchanged to the PrixSpecialDAO singleton and return what it returns. Nothing is cached here, so
 * every call must name its database file. Besides the generic operations, two GetAllByCodeCient
 * overloads fetch lists filtered by client code, one of them with a second client code.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class PrixSpecialBusinessModel
    {
        #region Méthodes génériques

        /// <summary>
        /// The migration flag is forwarded without any check made in this class.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            PrixSpecialDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        public static PrixSpecialEntity Get(string databasefile, int id)
        {
            return PrixSpecialDAO.Instance.Get(databasefile, id);
        }

        public static List<PrixSpecialEntity> GetAll(string databasefile)
        {
            return PrixSpecialDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, PrixSpecialEntity item)
        {
            return PrixSpecialDAO.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<PrixSpecialEntity> items)
        {
            return PrixSpecialDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, PrixSpecialEntity item)
        {
            return PrixSpecialDAO.Instance.InsertOrReplace(databasefile, item);
        }

        /// <summary>
        /// The sequence is not enumerated here, so any deferred query behind it runs inside the
        /// DAO.
        /// </summary>
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<PrixSpecialEntity> items)
        {
            return PrixSpecialDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, PrixSpecialEntity item)
        {
            return PrixSpecialDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<PrixSpecialEntity> items)
        {
            return PrixSpecialDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return PrixSpecialDAO.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Keys must be boxed as object; a List&lt;int&gt; does not convert to
        /// IEnumerable&lt;object&gt;.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return PrixSpecialDAO.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return PrixSpecialDAO.Instance.DeleteAll(databasefile);
        }

        #endregion

        #region Méthodes propres à l'entité
        /// <summary>
        /// The parameter is spelled CodeClient here but codeClient in the other overload, so a call
        /// using named arguments must match each spelling exactly.
        /// </summary>
        public static List<PrixSpecialEntity> GetAllByCodeCient(string databasefile, int CodeClient)
        {
            return PrixSpecialDAO.Instance.GetAllByCodeCient(databasefile, CodeClient);
        }

        /// <summary>
        /// Both codes are int, so a swapped pair compiles without error; pass codeClient first and
        /// codeClientPrixSpecial second.
        /// </summary>
        public static List<PrixSpecialEntity> GetAllByCodeCient(string databasefile, int codeClient, int codeClientPrixSpecial)
        {
            return PrixSpecialDAO.Instance.GetAllByCodeCient(databasefile, codeClient, codeClientPrixSpecial);
        }
        #endregion
    }
}
