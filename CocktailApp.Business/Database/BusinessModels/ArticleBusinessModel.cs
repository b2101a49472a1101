/*
 * Exposes article persistence to the business layer as static methods that forward every call,
 * with its arguments unchanged, to the shared ArticleDAO.Instance and return whatever it returns.
 * The class keeps no fields, so nothing is cached or shared between calls, and the database file
 * path travels with each call; one caller can therefore address several database files through the
 * same methods. Nothing here checks or reshapes input, so empty, null or duplicate arguments reach
 * the DAO exactly as given.
 */
using System.Collections.Generic;
using CocktailApp.Model.Entities;
using CocktailApp.DataAccess.DataAccessObjects;

namespace CocktailApp.Business.Database.BusinessModels
{
    public static class ArticleBusinessModel
    {
        #region DAO functions

        /// <summary>
        /// The forceMigration flag is handed to the DAO as is; this wrapper never decides on its
        /// own whether a migration runs, so each caller chooses it per call.
        /// </summary>
        public static void CreateTable(string databasefile, bool forceMigration)
        {
            ArticleDAO.Instance.CreateTable(databasefile, forceMigration);
        }
        /// <summary>
        /// Looks up one article by id. The list overload below routes to the DAO's GetList rather
        /// than to another Get overload, so the two reach different DAO methods.
        /// </summary>
        public static ArticleEntity Get(string databasefile, int id)
        {
            return ArticleDAO.Instance.Get(databasefile, id);
        }
        /// <summary>
        /// The ids sequence is passed by reference and not enumerated here, so duplicates or an
        /// empty sequence are left for GetList to deal with.
        /// </summary>
        public static List<ArticleEntity> Get(string databasefile, IEnumerable<int> ids)
        {
            return ArticleDAO.Instance.GetList(databasefile, ids);
        }
        public static List<ArticleEntity> GetAll(string databasefile)
        {
            return ArticleDAO.Instance.GetAll(databasefile);
        }
        /// <summary>
        /// The int returned by each write method comes straight from the DAO; this layer neither
        /// inspects nor adjusts it.
        /// </summary>
        public static int Insert(string databasefile, ArticleEntity item)
        {
            return ArticleDAO.Instance.Insert(databasefile, item);
        }
        /// <summary>
        /// The All variants pass the same sequence object on, so a lazily built sequence is
        /// enumerated by the DAO, not by this class.
        /// </summary>
        public static int InsertAll(string databasefile, IEnumerable<ArticleEntity> items)
        {
            return ArticleDAO.Instance.InsertAll(databasefile, items);
        }
        public static int InsertOrReplace(string databasefile, ArticleEntity item)
        {
            return ArticleDAO.Instance.InsertOrReplace(databasefile, item);
        }
        public static int InsertOrReplaceAll(string databasefile, IEnumerable<ArticleEntity> items)
        {
            return ArticleDAO.Instance.InsertOrReplaceAll(databasefile, items);
        }
        public static int Update(string databasefile, ArticleEntity item)
        {
            return ArticleDAO.Instance.Update(databasefile, item);
        }
        public static int UpdateAll(string databasefile, IEnumerable<ArticleEntity> items)
        {
            return ArticleDAO.Instance.UpdateAll(databasefile, items);
        }
        public static int Delete(string databasefile, int id)
        {
            return ArticleDAO.Instance.Delete(databasefile, id);
        }
        public static int DeleteAll(string databasefile)
        {
            return ArticleDAO.Instance.DeleteAll(databasefile);
        }
        /// <summary>
        /// Takes ids as IEnumerable&lt;object&gt;, unlike the int ids of Get, so a caller holding
        /// an IEnumerable&lt;int&gt; must convert it, for example with Cast&lt;object&gt;(),
        /// because value-type sequences are not covariant to object.
        /// </summary>
        public static int Delete(string databasefile, IEnumerable<object> ids)
        {
            return ArticleDAO.Instance.Delete(databasefile, ids);
        }

        #endregion

		/// <summary>
		/// Fetches a single article by codeArticle within one codeEntrepot. The statutsExclus array
		/// reference is forwarded without filtering, so a null or empty array is handled only by
		/// the DAO.
		/// </summary>
		public static ArticleEntity GetByCodeEntrepotWithStatutsExclus(string databasefile, int codeArticle, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetByCodeEntrepotWithStatutsExclus(databasefile, codeArticle, codeEntrepot, statutsExclus);
		}
		public static List<ArticleEntity> GetAllByCodeEntrepotWithStatutsExclus(string databasefile, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeEntrepotWithStatutsExclus(databasefile, codeEntrepot, statutsExclus);
		}
		/// <summary>
		/// Most queries below have a twin ending in AndCodeEntrepotWithStatutsExclus that adds
		/// codeEntrepot and statutsExclus; calling the plain form sends neither to the DAO.
		/// </summary>
		public static List<ArticleEntity> GetAllByCodeRegroupementFamille(string databasefile, int codeRegroupementFamille)
		{
			return ArticleDAO.Instance.GetAllByCodeRegroupementFamille(databasefile, codeRegroupementFamille);
		}
		public static List<ArticleEntity> GetAllByCodeRegroupementFamilleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRegroupementFamille, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeRegroupementFamilleAndCodeEntrepotWithStatutsExclus(databasefile, codeRegroupementFamille, codeEntrepot, statutsExclus);
		}
		public static List<ArticleEntity> GetAllByCodeFamille(string databasefile, int codeFamille)
		{
			return ArticleDAO.Instance.GetAllByCodeFamille(databasefile, codeFamille);
		}
		public static List<ArticleEntity> GetAllByCodeFamilleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeFamille, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeFamilleAndCodeEntrepotWithStatutsExclus(databasefile, codeFamille, codeEntrepot, statutsExclus);
		}
		public static List<ArticleEntity> GetAllByCodeRegroupementArticle(string databasefile, int codeRegroupementArticle)
		{
			return ArticleDAO.Instance.GetAllByCodeRegroupementArticle(databasefile, codeRegroupementArticle);
		}
		public static List<ArticleEntity> GetAllByCodeRegroupementArticleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRegroupementArticle, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeRegroupementArticleAndCodeEntrepotWithStatutsExclus(databasefile, codeRegroupementArticle, codeEntrepot, statutsExclus);
		}
		/// <summary>
		/// Omitting unite forwards the default empty string to the DAO unchanged.
		/// </summary>
		public static List<ArticleEntity> GetAllByCodeListeArticle(string databasefile, int codeListeArticle, string unite = "")
		{
			return ArticleDAO.Instance.GetAllByCodeListeArticle(databasefile, codeListeArticle, unite);
		}
		/// <summary>
		/// Unlike GetAllByCodeListeArticle, unite has no default here, so callers must pass it
		/// explicitly, between codeListeArticle and codeEntrepot.
		/// </summary>
		public static List<ArticleEntity> GetAllByCodeListeArticleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeListeArticle, string unite, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeListeArticleAndCodeEntrepotWithStatutsExclus(databasefile, codeListeArticle, unite, codeEntrepot, statutsExclus);
		}
		public static List<ArticleEntity> GetAllFavoriByCodeClient(string databasefile, int codeClient)
		{
			return ArticleDAO.Instance.GetAllFavoriByCodeClient(databasefile, codeClient);
		}
		public static List<ArticleEntity> GetAllFavoriByCodeClientAndCodeEntrepotWithStatutsExclus(string databasefile, int codeClient, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllFavoriByCodeClientAndCodeEntrepotWithStatutsExclus(databasefile, codeClient, codeEntrepot, statutsExclus);
		}
		/// <summary>
		/// The counts take no codeEntrepot or statutsExclus, so they request none of the narrowing
		/// the WithStatutsExclus lists ask for.
		/// </summary>
		public static int CountByRegroupementFamille(string databasefile, int codeRegroupementFamille)
		{
			return ArticleDAO.Instance.CountByRegroupementFamille(databasefile, codeRegroupementFamille);
		}
		public static int CountByFamille(string databasefile, int codeFamille)
		{
			return ArticleDAO.Instance.CountByFamille(databasefile, codeFamille);
		}
		/// <summary>
		/// Promotion and RemiseQuantitative lookups exist only in the entrepot-and-statuts form;
		/// this class offers no plain variant of either.
		/// </summary>
		public static List<ArticleEntity> GetAllByCodePromotionAndCodeEntrepotWithStatutsExclus(string databasefile, int codePromotion, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodePromotionAndCodeEntrepotWithStatutsExclus(databasefile, codePromotion, codeEntrepot, statutsExclus);
		}
        public static List<ArticleEntity> GetAllByCodeRemiseQuantitativeAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRemiseQuantitative, int codeEntrepot, string[] statutsExclus)
		{
			return ArticleDAO.Instance.GetAllByCodeRemiseQuantitativeAndCodeEntrepotWithStatutsExclus(databasefile, codeRemiseQuantitative, codeEntrepot, statutsExclus);
		}
    }
}
