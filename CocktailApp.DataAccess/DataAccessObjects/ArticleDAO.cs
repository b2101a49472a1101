/*
 * Reads articles from a SQLite database file, selected by code, family, family grouping, article
 * grouping, article list, client favourites, promotion or quantity discount, and counts articles
 * per family or grouping. Each method fetches a connection from SQLiteDatabase.Instance for the
 * file name it receives, runs one parameterised query and returns the mapped rows, keeping no
 * state between calls. Methods taking a warehouse code left-join ArticleZone for that warehouse,
 * so a warehouse status, when present, replaces the article's own Statut. They then drop rows
 * whose resolved status is in the excluded list. The other methods return Article rows with their
 * stored status and no warehouse filtering.
 */
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace CocktailApp.DataAccess.DataAccessObjects
{
    /// <summary>
    /// Nine warehouse-aware queries list the Article columns one by one instead of Article.*, so
    /// that Statut can be replaced by the coalesced value. A column added to ArticleEntity is
    /// loaded by these queries only once it is added to each of those lists. The alias "as Statut"
    /// is what lets the resolved status fill the entity's Statut.
    /// </summary>
    public class ArticleDAO : DAOBase<ArticleDAO, ArticleEntity>
    {
        /// <summary>
        /// Returns the single article with this code as seen from the given warehouse, or null when
        /// it does not exist or its resolved status is excluded. FirstOrDefault keeps only the
        /// first row if ArticleZone holds several rows for the same article and warehouse.
        /// </summary>
        public ArticleEntity GetByCodeEntrepotWithStatutsExclus(string databasefile, int codeArticle, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            // Builds one "?" per excluded status, so the values are bound as parameters rather
            // than written into the SQL: {"X","Y"} gives "?,?". An empty array gives an empty
            // list, which SQLite accepts and which then excludes nothing. A null array throws from
            // Select before any query runs.
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Placeholders are bound in text order: the warehouse code in the join condition, then
            // the article code in the where clause, then the statuses, so {"X","Y"} yields
            // arguments {codeEntrepot, codeArticle, "X", "Y"}. The warehouse test sits in the on
            // clause rather than the where clause, so an article with no ArticleZone row for that
            // warehouse is still returned with its own status. An article whose resolved status is
            // null is dropped when the list is non-empty, because null not in (...) is not true.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where Article.Code = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codeArticle }.Concat(statutsExclus).ToArray()).FirstOrDefault();
        }

        /// <summary>
        /// Returns every article whose status for the given warehouse is not excluded, with no
        /// other filter.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeEntrepotWithStatutsExclus(string databasefile, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Only two kinds of argument here: the warehouse code for the join, then the excluded
            // statuses.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Returns all articles of a family grouping straight from Article, with their stored
        /// status and no warehouse or status filtering.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeRegroupementFamille(string databasefile, int codeRegroupementFamille)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticleEntity>("select * from Article where CodeRegroupementFamille = ?", codeRegroupementFamille);
        }

        /// <summary>
        /// Applies the same warehouse status resolution and exclusion as above, restricted to one
        /// family grouping.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeRegroupementFamilleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRegroupementFamille, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Arguments follow placeholder order: warehouse code, grouping code, then statuses.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where Article.CodeRegroupementFamille = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codeRegroupementFamille }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Returns all articles of a family with their stored status, unfiltered by warehouse or
        /// status.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeFamille(string databasefile, int codeFamille)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticleEntity>("select * from Article where CodeFamille = ?", codeFamille);
        }

        /// <summary>
        /// Family counterpart of the grouping query above, with the same status resolution and the
        /// same argument order: warehouse, family code, statuses.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeFamilleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeFamille, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where Article.CodeFamille = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codeFamille }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Returns the articles attached to a parent grouping through RegroupementArticle rows of
        /// Type 'A'. Rows of any other type are ignored, and an article linked twice under the same
        /// parent comes back twice.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeRegroupementArticle(string databasefile, int codeRegroupementArticle)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticleEntity>("select Article.* from Article inner join RegroupementArticle on RegroupementArticle.Type = 'A' and Article.Code = RegroupementArticle.CodeArticle where RegroupementArticle.CodeParent = ?", codeRegroupementArticle);
        }

        /// <summary>
        /// Same grouping lookup as above, combined with warehouse status resolution and exclusion.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeRegroupementArticleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRegroupementArticle, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // The RegroupementArticle join has no placeholder, so the warehouse code is still the
            // first argument, followed by the parent grouping code and the statuses.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article inner join RegroupementArticle on RegroupementArticle.Type = 'A' and Article.Code = RegroupementArticle.CodeArticle left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where RegroupementArticle.CodeParent = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codeRegroupementArticle }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Returns the articles matched by the lines of an article list, ordered by each line's
        /// Rang. When unite is given, an article is kept only if unite equals one of its five unit
        /// columns; a null, empty or whitespace unite means no unit filter.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeListeArticle(string databasefile, int codeListeArticle, string unite = "")
        {
            List<ArticleEntity> entities = null;
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            // A list line matches an article either by its CodeArticle or, when CodeArticle is 0,
            // by five criteria in which a 0 matches anything. For example, a line with CodeArticle
            // 0, CodeFamille 12 and every other code 0 matches all articles of family 12, and a
            // line of all zeros matches every article. There is no distinct, so an article matched
            // by two lines appears twice, once at each line's rank.
            var query = "select Article.* " +
                "from Article " +
                "inner join ListeArticleLigne on ListeArticleLigne.CodeArticle = Article.Code or (ListeArticleLigne.CodeArticle = 0 and " +
                "(" +
                    "(ListeArticleLigne.CodeFamille = Article.CodeFamille or ListeArticleLigne.CodeFamille = 0) " +
                    "and (ListeArticleLigne.CodeRegroupementFamille = Article.CodeRegroupementFamille or ListeArticleLigne.CodeRegroupementFamille = 0) " +
                    "and (ListeArticleLigne.CodeFournisseur = Article.CodeFournisseur or ListeArticleLigne.CodeFournisseur = 0) " +
                    "and (ListeArticleLigne.CodeRegroupementBoissons = Article.CodeRegroupementBoissons or ListeArticleLigne.CodeRegroupementBoissons = 0)" +
                    "and (ListeArticleLigne.CodeCouleur = Article.CodeCouleur or ListeArticleLigne.CodeCouleur = 0)" +
                "))" +
                "where ListeArticleLigne.CodeListeArticle = ? ";
            // The unit clause adds a second placeholder, so the same test must choose the argument
            // count below; changing one without the other breaks the binding.
            if (!string.IsNullOrWhiteSpace(unite))
            {
                query += "and ? in (Article.UniteConso, Article.UniteVente, Article.UnitePalette, Article.UniteDivers1, Article.UniteDivers2) ";
            }
            // The order by must come after every where condition, which is why it is appended
            // last.
            query += "order by ListeArticleLigne.Rang";
            if (!string.IsNullOrWhiteSpace(unite))
            {
                // Arguments in placeholder order: list code, then unit.
                entities = connection.Query<ArticleEntity>(query, codeListeArticle, unite);
            }
            else
            {
                entities = connection.Query<ArticleEntity>(query, codeListeArticle);
            }
            return entities;
        }

        /// <summary>
        /// Warehouse-aware variant of GetAllByCodeListeArticle, with the same line matching, rank
        /// order and optional unit filter; here unite has no default value.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeListeArticleAndCodeEntrepotWithStatutsExclus(string databasefile, int codeListeArticle, string unite, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Parameters are collected in the order their placeholders appear: the warehouse code
            // from the ArticleZone join, the list code from the where clause, the statuses, then
            // the unit when present. With {"X"} and unite "U", the arguments are {codeEntrepot,
            // codeListeArticle, "X", "U"}.
            var parameters = new List<object> { codeEntrepot, codeListeArticle };
            parameters.AddRange(statutsExclus);
            string query = "select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article " +
                "inner join ListeArticleLigne on ListeArticleLigne.CodeArticle = Article.Code or (ListeArticleLigne.CodeArticle = 0 and " +
                "( " +
                    "(ListeArticleLigne.CodeFamille = Article.CodeFamille or ListeArticleLigne.CodeFamille = 0) " +
                    "and (ListeArticleLigne.CodeRegroupementFamille = Article.CodeRegroupementFamille or ListeArticleLigne.CodeRegroupementFamille = 0) " +
                    "and (ListeArticleLigne.CodeFournisseur = Article.CodeFournisseur or ListeArticleLigne.CodeFournisseur = 0) " +
                    "and (ListeArticleLigne.CodeRegroupementBoissons = Article.CodeRegroupementBoissons or ListeArticleLigne.CodeRegroupementBoissons = 0) " +
                    "and (ListeArticleLigne.CodeCouleur = Article.CodeCouleur or ListeArticleLigne.CodeCouleur = 0) " +
                ")) " +
                "left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? " +
                "where ListeArticleLigne.CodeListeArticle = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")";
            // The unit placeholder follows the status list in the SQL, so its value has to be
            // appended after the statuses.
            if (!string.IsNullOrWhiteSpace(unite))
            {
                query += "and ? in (Article.UniteConso, Article.UniteVente, Article.UnitePalette, Article.UniteDivers1, Article.UniteDivers2) ";
                parameters.Add(unite);
            }
            // Rang ordering again comes last, after any unit condition.
            query += "order by ListeArticleLigne.Rang";
            return connection.Query<ArticleEntity>(query, parameters.ToArray());
        }

        /// <summary>
        /// Returns every article recorded as a favourite of the client, whatever its quantity, with
        /// its stored status and no warehouse filter.
        /// </summary>
        public List<ArticleEntity> GetAllFavoriByCodeClient(string databasefile, int codeClient)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.Query<ArticleEntity>("select Article.* from Article inner join ArticleFavori on Article.Code = ArticleFavori.CodeArticle where ArticleFavori.CodeClient = ?", codeClient);
        }

        /// <summary>
        /// Returns the client's favourites as seen from the given warehouse. Unlike the plain
        /// version, only favourite rows with Quantite above zero count, and an article listed in
        /// several ArticleFavori rows comes back once per row.
        /// </summary>
        public List<ArticleEntity> GetAllFavoriByCodeClientAndCodeEntrepotWithStatutsExclus(string databasefile, int codeClient, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Arguments: warehouse code, client code, then statuses.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article inner join ArticleFavori on Article.Code = ArticleFavori.CodeArticle left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where ArticleFavori.CodeClient = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ") and ArticleFavori.Quantite > 0", new object[] { codeEntrepot, codeClient }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Counts the articles of a family grouping in Article, ignoring status and warehouse;
        /// count(*) through ExecuteScalar gives 0 when none match.
        /// </summary>
        public int CountByRegroupementFamille(string databasefile, int codeRegroupementFamille)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.ExecuteScalar<int>("select count(*) from Article where CodeRegroupementFamille = ?", codeRegroupementFamille);
        }

        /// <summary>
        /// Family counterpart of the count above, with the same 0 result when no article matches.
        /// </summary>
        public int CountByFamille(string databasefile, int codeFamille)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            return connection.ExecuteScalar<int>("select count(*) from Article where CodeFamille = ?", codeFamille);
        }

        /// <summary>
        /// Returns the articles named by Promotion rows carrying this promotion code, with
        /// warehouse status resolution and exclusion; there is one result row per matching
        /// Promotion row.
        /// </summary>
        public List<ArticleEntity> GetAllByCodePromotionAndCodeEntrepotWithStatutsExclus(string databasefile, int codePromotion, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Arguments: warehouse code, promotion code, statuses.
            return connection.Query<ArticleEntity>("select Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article inner join Promotion on Article.Code = Promotion.CodeArticle left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? where Promotion.Code = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codePromotion }.Concat(statutsExclus).ToArray());
        }

        /// <summary>
        /// Returns the distinct articles a quantity discount applies to, as seen from the given
        /// warehouse.
        /// </summary>
        public List<ArticleEntity> GetAllByCodeRemiseQuantitativeAndCodeEntrepotWithStatutsExclus(string databasefile, int codeRemiseQuantitative, int codeEntrepot, string[] statutsExclus)
        {
            var connection = SQLiteDatabase.Instance.GetConnection(databasefile);
            var statuts = string.Join(",", statutsExclus.Select(statut => "?"));
            // Each TypeArticle letter compares a different Article column with the discount row:
            // 'A' the article code, 'O' the supplier, 'G' CodeRegroupementBoissons, 'F' the
            // family, 'R' the family grouping, 'L' an article list, and 'T' matches every article.
            // ListeArticleLigne is left-joined, with the same wildcard matching as
            // GetAllByCodeListeArticle, so that 'L' rows can compare list codes; as an outer join
            // it keeps articles that belong to no list for the other letters. An article in two
            // lists yields two identical rows, which distinct folds into one. Placeholders:
            // warehouse code, discount code, statuses.
            return connection.Query<ArticleEntity>("select distinct " +
                    "Article.Code, Article.Designation, Article.DesignationComplementaire, Article.CodeRegroupementFamille, Article.CodeFamille, Article.UniteConso, Article.CdtUniteConso, Article.PrixEmballageUniteConso, Article.NombreEmballagePaletteUniteConso, Article.UniteVente, Article.CdtUniteVente, Article.PrixEmballageUniteVente, Article.NombreEmballagePaletteUniteVente, Article.UnitePalette, Article.CdtUnitePalette, Article.PrixEmballageUnitePalette, Article.NombreEmballagePaletteUnitePalette, Article.UniteDivers1, Article.CdtUniteDivers1, Article.PrixEmballageUniteDivers1, Article.NombreEmballagePaletteUniteDivers1, Article.UniteDivers2, Article.CdtUniteDivers2, Article.PrixEmballageUniteDivers2, Article.NombreEmballagePaletteUniteDivers2, Article.CodeTva, Article.TauxTva, Article.Contenance, Article.VolumeAlcool, Article.CodeCouleur, Article.LibelleCouleur, Article.LibelleNatureAppellation, Article.LibelleCategorie, Article.LibelleOrigine, Article.IdPlateforme, coalesce(ArticleZone.Statut, Article.Statut) as Statut, Article.MontantDroitsInclus, Article.MontantDroitsExclus, Article.MontantVignetteSS, Article.TypeRegie, Article.AnneeMillesime, Article.CodeRegroupementBoissons, Article.CodeFournisseur,Article.MotDirecteur from Article " +
                    "left outer join ListeArticleLigne on ListeArticleLigne.CodeArticle = Article.Code or (ListeArticleLigne.CodeArticle = 0 and " +
                    "( " +
                        "(ListeArticleLigne.CodeFamille = Article.CodeFamille or ListeArticleLigne.CodeFamille = 0) " +
                        "and (ListeArticleLigne.CodeRegroupementFamille = Article.CodeRegroupementFamille or ListeArticleLigne.CodeRegroupementFamille = 0) " +
                        "and (ListeArticleLigne.CodeFournisseur = Article.CodeFournisseur or ListeArticleLigne.CodeFournisseur = 0) " +
                        "and (ListeArticleLigne.CodeRegroupementBoissons = Article.CodeRegroupementBoissons or ListeArticleLigne.CodeRegroupementBoissons = 0) " +
                        "and (ListeArticleLigne.CodeCouleur = Article.CodeCouleur or ListeArticleLigne.CodeCouleur = 0) " +
                    "))" +
                    "inner join RemiseQuantitative on " +
                    "(RemiseQuantitative.TypeArticle = 'A' and RemiseQuantitative.CodeArticle = Article.Code) " +
                    "or (RemiseQuantitative.TypeArticle = 'O' and RemiseQuantitative.CodeFournisseur = Article.CodeFournisseur) " +
                    "or (RemiseQuantitative.TypeArticle = 'G' and RemiseQuantitative.CodeRegroupementBoissons = Article.CodeRegroupementBoissons) " +
                    "or (RemiseQuantitative.TypeArticle = 'F' and RemiseQuantitative.CodeFamille = Article.CodeFamille) " +
                    "or (RemiseQuantitative.TypeArticle = 'R' and RemiseQuantitative.CodeRegroupementFamille = Article.CodeRegroupementFamille) " +
                    "or (RemiseQuantitative.TypeArticle = 'L' and RemiseQuantitative.CodeListeArticle = ListeArticleLigne.CodeListeArticle)" +
                    "or RemiseQuantitative.TypeArticle = 'T' " +
                    "left outer join ArticleZone on Article.Code = ArticleZone.CodeArticle and ArticleZone.CodeEntrepot = ? " +
                    "where RemiseQuantitative.Code = ? and coalesce(ArticleZone.Statut, Article.Statut) not in (" + statuts + ")", new object[] { codeEntrepot, codeRemiseQuantitative }.Concat(statutsExclus).ToArray());
        }
    }
}
