/*
 * Gives the rest of the business layer static access to promotion rows. Each method takes the
 * database file path and passes it, with its other arguments unchanged, to the PromotionDAO
 * obtained through DAOBase<PromotionDAO, PromotionEntity>.Instance, then returns that DAO's result
 * untouched. No state is kept here, and the instance is read again on every call. CreateTable is
 * the only method that returns nothing. The two lookups at the end are the only promotion-specific
 * queries; the rest is the same create, read, insert, replace, update and delete set found in the
 * sibling business models.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataAccessObjects;
using CocktailApp.Model.Entities;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class PromotionBusinessModel
    {
        /// <summary>
        /// forceMigration is handed through as given; what it changes is decided by the DAO, not
        /// here.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            DAOBase<PromotionDAO, PromotionEntity>.Instance.CreateTable(databasefile, forceMigration);
        }

        public static PromotionEntity Get(string databasefile, int id)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.Get(databasefile, id);
        }

        public static List<PromotionEntity> GetAll(string databasefile)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.GetAll(databasefile);
        }

        public static int Insert(string databasefile, PromotionEntity item)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.Insert(databasefile, item);
        }

        public static int InsertAll(string databasefile, IEnumerable<PromotionEntity> items)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.InsertAll(databasefile, items);
        }

        public static int InsertOrReplace(string databasefile, PromotionEntity item)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.InsertOrReplace(databasefile, item);
        }

        public static int InsertOrReplaceAll(string databasefile, IEnumerable<PromotionEntity> items)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.InsertOrReplaceAll(databasefile, items);
        }

        public static int Update(string databasefile, PromotionEntity item)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.Update(databasefile, item);
        }

        public static int UpdateAll(string databasefile, IEnumerable<PromotionEntity> items)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.UpdateAll(databasefile, items);
        }

        public static int Delete(string databasefile, int id)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.Delete(databasefile, id);
        }

        /// <summary>
        /// Keys arrive as IEnumerable&lt;object&gt; rather than int, so nothing here checks their
        /// type before the DAO receives them.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.Delete(databasefile, ids);
        }

        public static int DeleteAll(string databasefile)
        {
            return DAOBase<PromotionDAO, PromotionEntity>.Instance.DeleteAll(databasefile);
        }

        public static List<PromotionEntity> GetAllByCodeArticle(string databasefile, int codeArticle)
            => DAOBase<PromotionDAO, PromotionEntity>.Instance.GetAllByCodeArticle(databasefile, codeArticle);

        /// <summary>
        /// The three codes are forwarded as separate ints in the order client, professional
        /// category, tariff; the combining rule implied by the name lives in the DAO.
        /// </summary>
        public static List<PromotionEntity> GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(string databasefile, int codeClient, int codeCategorieProfessionnelle, int codeTarif)
            => DAOBase<PromotionDAO, PromotionEntity>.Instance.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(databasefile, codeClient, codeCategorieProfessionnelle, codeTarif);
    }
}
