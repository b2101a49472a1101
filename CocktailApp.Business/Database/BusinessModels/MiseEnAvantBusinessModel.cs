/*
 * Exposes storage operations for MiseEnAvantEntity records as static methods, each passing its
 * arguments unchanged to the MiseEnAvantDAO singleton and returning whatever that call returns. No
 * fields are kept here, so the database file named on each call is all that selects where the data
 * lives, and one class can serve several files. Alongside the generic create, read, write and
 * delete calls, two lookups filter on several integer codes at once.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class MiseEnAvantBusinessModel
    {
        #region Méthodes génériques

        /// <summary>
        /// forceMigration is relayed untouched; nothing here checks the path or the flag, so any
        /// validation happens in the DAO.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            MiseEnAvantDAO.Instance.CreateTable(databasefile, forceMigration);
        }

        /// <summary>
        /// Lookup is by integer id only, and the result for an id with no row is whatever the DAO
        /// returns.
        /// </summary>
        public static MiseEnAvantEntity Get(string databasefile, int id)
        {
            return MiseEnAvantDAO.Instance.Get(databasefile, id);
        }

        public static List<MiseEnAvantEntity> GetAll(string databasefile)
        {
            return MiseEnAvantDAO.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, MiseEnAvantEntity item)
        {
            return MiseEnAvantDAO.Instance.Insert(databasefile, item);
        }

        /// <summary>
        /// The sequence is forwarded as given, neither enumerated nor copied here, so a lazy query
        /// is first run inside the DAO.
        /// </summary>
        public static int InsertAll(string databasefile, IEnumerable<MiseEnAvantEntity> items)
        {
            return MiseEnAvantDAO.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, MiseEnAvantEntity item)
        {
            return MiseEnAvantDAO.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<MiseEnAvantEntity> items)
        {
            return MiseEnAvantDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, MiseEnAvantEntity item)
        {
            return MiseEnAvantDAO.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<MiseEnAvantEntity> items)
        {
            return MiseEnAvantDAO.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return MiseEnAvantDAO.Instance.Delete(databasefile, id);
        }

        public static int DeleteAll(string databasefile)
        {
            return MiseEnAvantDAO.Instance.DeleteAll(databasefile);
        }

        /// <summary>
        /// ids is typed IEnumerable&lt;object&gt;, and generic variance does not cover value types,
        /// so a List&lt;int&gt; will not bind here; box the keys first, for example with
        /// Cast&lt;object&gt;().
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return MiseEnAvantDAO.Instance.Delete(databasefile, ids);
        }

        #endregion

        #region Méthodes propres à l'entité
        /// <summary>
        /// All four codes are int, so swapped arguments still compile; keep them in the order
        /// entrepôt, catégorie professionnelle, tarif, client, as in the method name.
        /// </summary>
        public static List<MiseEnAvantEntity> GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(string databasefile, int codeEntrepot, int codeCategorieProfessionnelle, int codeTarif, int codeClient)
        {
            return MiseEnAvantDAO.Instance.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(databasefile, codeEntrepot, codeCategorieProfessionnelle, codeTarif, codeClient);
        }

        /// <summary>
        /// Takes the same four codes plus typeFichier and codeFichier, which the method name calls
        /// Type and Code, and yields one entity rather than a list.
        /// </summary>
        public static MiseEnAvantEntity GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(string databasefile, int codeEntrepot, int codeCategorieProfessionnelle, int codeTarif, int codeClient, string typeFichier, int codeFichier)
        {
            return MiseEnAvantDAO.Instance.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(databasefile, codeEntrepot, codeCategorieProfessionnelle, codeTarif, codeClient, typeFichier, codeFichier);
        }
        #endregion
    }
}
