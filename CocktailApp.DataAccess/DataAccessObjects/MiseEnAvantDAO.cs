/*
 * Fetches MiseEnAvant rows that apply to a warehouse, category, tariff and client, where a 0 in
 * any of those four columns acts as a wildcard matching every value. One method returns all
 * applicable rows. The other narrows the rows to one TypeFichier and CodeFichier and keeps only
 * the most specific one.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    public class MiseEnAvantDAO : DAOBase<MiseEnAvantDAO, MiseEnAvantEntity>
    {
		public List<MiseEnAvantEntity> GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClient(string databasefile, int codeEntrepot, int codeCategorieProfessionnelle, int codeTarif, int codeClient)
		{
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<MiseEnAvantEntity>("select * from MiseEnAvant where (CodeEntrepot = ? or CodeEntrepot = 0) and (CodeCategorieProfessionnelle = ? or CodeCategorieProfessionnelle = 0) and (CodeTarif = ? or CodeTarif = 0) and (CodeClient = ? or CodeClient = 0)", new object[] { codeEntrepot, codeCategorieProfessionnelle, codeTarif, codeClient });
		}

		public MiseEnAvantEntity GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(string databasefile, int codeEntrepot, int codeCategorieProfessionnelle, int codeTarif, int codeClient, string typeFichier, int codeFichier)
		{
			// With positive codes, the descending sort puts a specific code ahead of its 0
			// wildcard, and CodeClient is weighed first: for client 42, a row with CodeClient 42
			// and CodeTarif 0 sorts ahead of one with CodeClient 0 and CodeTarif 5, so
			// FirstOrDefault keeps it.
			return SQLiteDatabase.Instance.GetConnection(databasefile).Query<MiseEnAvantEntity>("select * from MiseEnAvant where (CodeEntrepot = ? or CodeEntrepot = 0) and (CodeCategorieProfessionnelle = ? or CodeCategorieProfessionnelle = 0) and (CodeTarif = ? or CodeTarif = 0) and (CodeClient = ? or CodeClient = 0) and TypeFichier = ? and CodeFichier = ? order by CodeClient desc, CodeTarif desc, CodeCategorieProfessionnelle desc, CodeEntrepot desc", new object[] { codeEntrepot, codeCategorieProfessionnelle, codeTarif, codeClient, typeFichier, codeFichier }).FirstOrDefault();
		}
	}
}
