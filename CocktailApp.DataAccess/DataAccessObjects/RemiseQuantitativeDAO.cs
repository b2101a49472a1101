/*
 * Lists the RemiseQuantitative rows that target a given client, category or tariff.
 */
using System.Collections.Generic;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class RemiseQuantitativeDAO : DAOBase<RemiseQuantitativeDAO, RemiseQuantitativeEntity>
    {
		public List<RemiseQuantitativeEntity> GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(string databasefile, int codeClient, int codeCategorieProfessionnelle, int codeTarif)
		{
			// TypeClient picks the test for each row, as in PromotionDAO: 'C' compares CodeClient,
			// 'P' compares CodeCategorieProfessionnelle, 'I' compares CodeTarif, and rows with 'T'
			// always match.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<RemiseQuantitativeEntity>("select * from RemiseQuantitative where (TypeClient = 'C'  and CodeClient = ?) or (TypeClient = 'P'  and CodeCategorieProfessionnelle = ?) or (TypeClient = 'I'  and CodeTarif = ?) or TypeClient = 'T'", new object[] { codeClient, codeCategorieProfessionnelle, codeTarif });
		}
	}
}
