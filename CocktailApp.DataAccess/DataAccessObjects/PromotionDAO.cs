/*
 * Reads Promotion rows, either by article or by the customer attributes that each row targets.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class PromotionDAO : DAOBase<PromotionDAO, PromotionEntity>
    {
		public List<PromotionEntity> GetAllByCodeArticle(string databasefile, int codeArticle)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<PromotionEntity>("select * from Promotion where CodeArticle = ?", new object[] { codeArticle });
		}

		public List<PromotionEntity> GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(string databasefile, int codeClient, int codeCategorieProfessionnelle, int codeTarif)
		{
			// TypePromotion decides which argument a row is tested against. Rows with 'C' match on
			// codeClient, 'P' on codeCategorieProfessionnelle and 'I' on codeTarif. Rows with 'T'
			// are returned whatever the arguments, and rows with any other letter never match.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<PromotionEntity>("select * from Promotion where (TypePromotion = 'C' and CodeClient = ?) or (TypePromotion = 'P' and CodeCategorieProfessionnelle = ?) or (TypePromotion = 'I' and CodeTarif = ?) or TypePromotion = 'T'", new object[] { codeClient, codeCategorieProfessionnelle, codeTarif });
		}
	}
}
