/*
 * Reads ArticleZone rows for one warehouse code in three ways: by article, by the article's family
 * grouping through a join on Article, or by a client's favourites through a join on ArticleFavori.
 */
using System.Collections.Generic;
using System.Linq;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticleZoneDAO : DAOBase<ArticleZoneDAO, ArticleZoneEntity>
    {
        /// <summary>
        /// Returns the first matching row, or null when the pair has no row.
        /// </summary>
        public ArticleZoneEntity GetByCodeEntrepotAndCodeArticle(string databasefile, int codeEntrepot, int codeArticle)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ArticleZoneEntity>("select * from ArticleZone where CodeEntrepot = ? and CodeArticle = ?", codeEntrepot, codeArticle).FirstOrDefault();
        }

        /// <summary>
        /// Only ArticleZone columns are selected, so the joined Article row only filters. The inner
        /// join leaves out zone rows whose article has no Article row.
        /// </summary>
        public List<ArticleZoneEntity> GetAllByCodeEntrepotAndCodeRegroupementFamille(string databasefile, int codeEntrepot, int codeRegroupementFamille)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ArticleZoneEntity>("select ArticleZone.* from ArticleZone inner join Article on ArticleZone.CodeArticle = Article.Code where ArticleZone.CodeEntrepot = ? and Article.CodeRegroupementFamille = ?", codeEntrepot, codeRegroupementFamille);
        }

        /// <summary>
        /// The join is not deduplicated, so an article listed twice as a favourite for the same
        /// client returns its zone row twice.
        /// </summary>
        public List<ArticleZoneEntity> GetAllFavoriByCodeEntrepotAndCodeClient(string databasefile, int codeEntrepot, int codeClient)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ArticleZoneEntity>("select ArticleZone.* from ArticleZone inner join ArticleFavori on ArticleZone.CodeArticle = ArticleFavori.CodeArticle where ArticleZone.CodeEntrepot = ? and ArticleFavori.CodeClient = ?", codeEntrepot, codeClient);
        }
    }
}
