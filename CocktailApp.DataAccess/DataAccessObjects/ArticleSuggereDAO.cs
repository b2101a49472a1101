/*
 * Looks up suggested articles for one origin article; CRUD comes from DAOBase.
 */
using System.Collections.Generic;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class ArticleSuggereDAO : DAOBase<ArticleSuggereDAO, ArticleSuggereEntity>
    {
        /// <summary>
        /// A row matches when its origin article is the given one and either its client is the
        /// given one or 0, or its category is the given one or 0; with client 5 and category 2, a
        /// row for client 7 and category 0 still matches.
        /// </summary>
        public List<ArticleSuggereEntity> GetAllByCodeArticleOrigineAndCodeClientOrCodeCategorieProfessionnelle(string databasefile, int codeArticleOrigine, int codeClient, int codeCategorieProfessionnelle)
        {
            return SQLiteDatabase.Instance.GetConnection(databasefile).Query<ArticleSuggereEntity>("select * from ArticleSuggere where CodeArticleOrigine = ? and ((CodeClient = ? or CodeClient = 0) or (CodeCategorieProfessionnelle = ? or CodeCategorieProfessionnelle = 0))", codeArticleOrigine, codeClient, codeCategorieProfessionnelle);
        }
    }
}
