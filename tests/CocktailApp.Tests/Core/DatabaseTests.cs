/*
 * Checks the business models' table set-up and queries against a SQLite file of their own. Each
 * test works through SQLiteDatabase.Instance on a fresh temp path, and Dispose closes that path's
 * connection and deletes the file. CreateTable is checked both ways: it adds a column to an older
 * table while keeping the rows, and it leaves a current table as it is, which the tests see
 * through the table's root page. The other tests check that a warehouse's status takes precedence
 * over an article's own status, and that the grouping tree can be walked downwards.
 */
using System;
using System.IO;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.DataAccess.DataBase;
using CocktailApp.Model.Entities;
using Xunit;

namespace CocktailApp.Tests.Core
{
    /// <summary>
    /// The 'App' collection makes xUnit run these tests one at a time with that collection's other
    /// classes, not in parallel, since they use process-wide singletons such as
    /// SQLiteDatabase.Instance.
    /// </summary>
    [Collection("App")]
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty file; the "N"
        /// format writes the GUID as 32 hex digits without hyphens.
        /// </summary>
        private readonly string _db = Path.Combine(Path.GetTempPath(), "cocktail-" + Guid.NewGuid().ToString("N") + ".db3");

        public void Dispose()
        {
            // The connection GetConnection opened for this path is closed first, so the file isn't
            // held open when it is deleted.
            SQLiteDatabase.Instance.CloseConnection(_db);
            File.Delete(_db);
        }

        /// <summary>
        /// The root page is where the table's b-tree starts in the file; a table rebuilt by the
        /// set-up would be stored anew, so an unchanged value shows it was left alone.
        /// </summary>
        private long RootPage(string table)
        {
            return SQLiteDatabase.Instance.GetConnection(_db).ExecuteScalar<long>("select rootpage from sqlite_master where type = 'table' and name = ?", table);
        }

        [Fact]
        public void CreateTable_AddsANewColumnAndKeepsTheRows()
        {
            // Famille is built in an older shape, without the CodeRgptFamille column, and holds
            // one row.
            var db = SQLiteDatabase.Instance.GetConnection(_db);
            db.Execute("create table Famille (Code integer primary key not null, Libelle varchar)");
            db.Execute("insert into Famille (Code, Libelle) values (4, 'VINS')");

            FamilleBusinessModel.CreateTable(_db, false);

            var famille = FamilleBusinessModel.Get(_db, 4);
            Assert.Equal("VINS", famille.Libelle);
            // Writing the new column and reading it back proves the column now exists and the old
            // row survived.
            famille.CodeRgptFamille = 2;
            FamilleBusinessModel.Update(_db, famille);
            Assert.Equal(2, FamilleBusinessModel.Get(_db, 4).CodeRgptFamille);
        }

        [Fact]
        public void CreateTable_LeavesAnUpToDateTableAlone()
        {
            FactureLigneBusinessModel.CreateTable(_db, false);
            FamilleBusinessModel.CreateTable(_db, false);
            var factureLigne = RootPage("FactureLigne");
            var famille = RootPage("Famille");

            FactureLigneBusinessModel.CreateTable(_db, false);
            FamilleBusinessModel.CreateTable(_db, false);

            Assert.Equal(factureLigne, RootPage("FactureLigne"));
            Assert.Equal(famille, RootPage("Famille"));
        }

        [Fact]
        public void Articles_ExcludeStatusesWithTheWarehouseStatusFirst()
        {
            ArticleBusinessModel.CreateTable(_db, false);
            ArticleZoneBusinessModel.CreateTable(_db, false);
            ArticleBusinessModel.InsertAll(_db, new[]
            {
                new ArticleEntity { Code = 1, Designation = "A", Statut = "A" },
                new ArticleEntity { Code = 2, Designation = "B", Statut = "S" },
                new ArticleEntity { Code = 3, Designation = "C", Statut = "A" },
            });
            ArticleZoneBusinessModel.InsertAll(_db, new[]
            {
                new ArticleZoneEntity { Code = 1, CodeArticle = 2, CodeEntrepot = 7, Statut = "A" },
                new ArticleZoneEntity { Code = 2, CodeArticle = 3, CodeEntrepot = 7, Statut = "S" },
            });
            var exclus = new[] { "S", "X" };

            // Warehouse 7: article 1 has no zone row and keeps its own A; article 2's zone A wins
            // over its own S; article 3's zone S excludes it. Warehouse 8 has no zone rows, so
            // each article's own status decides: 1 and 3 stay, 2 goes.
            var entrepot7 = ArticleBusinessModel.GetAllByCodeEntrepotWithStatutsExclus(_db, 7, exclus);
            var entrepot8 = ArticleBusinessModel.GetAllByCodeEntrepotWithStatutsExclus(_db, 8, exclus);

            Assert.Equal(new[] { 1, 2 }, entrepot7.Select(a => a.Code).OrderBy(c => c));
            Assert.Equal(new[] { 1, 3 }, entrepot8.Select(a => a.Code).OrderBy(c => c));
            Assert.Null(ArticleBusinessModel.GetByCodeEntrepotWithStatutsExclus(_db, 3, 7, exclus));
        }

        [Fact]
        public void RegroupementsArticles_DescendingWalkAndArticlesOfAGroup()
        {
            RegroupementArticleBusinessModel.CreateTable(_db, false);
            ArticleBusinessModel.CreateTable(_db, false);
            RegroupementArticleBusinessModel.InsertAll(_db, new[]
            {
                new RegroupementArticleEntity { Code = 100, CodeParent = 0, Type = "R", Libelle = "VINS" },
                new RegroupementArticleEntity { Code = 101, CodeParent = 100, Type = "R", Libelle = "ROUGES" },
                new RegroupementArticleEntity { Code = 102, CodeParent = 101, Type = "A", CodeArticle = 7 },
                new RegroupementArticleEntity { Code = 103, CodeParent = 100, Type = "A", CodeArticle = 8 },
                new RegroupementArticleEntity { Code = 104, CodeParent = 0, Type = "A", CodeArticle = 9 },
            });
            ArticleBusinessModel.InsertAll(_db, new[] { new ArticleEntity { Code = 7 }, new ArticleEntity { Code = 8 } });

            // 100 heads 101 and 103, and 101 heads 102; the walk includes 100 itself and reaches
            // 102 two levels down, while 104, another root, stays out.
            var descendants = RegroupementArticleBusinessModel.GetAllDescendingByCodeParent(_db, 100);

            Assert.Equal(new[] { 100, 101, 102, 103 }, descendants.Select(r => r.Code).OrderBy(c => c));
            Assert.Equal(new[] { 7 }, ArticleBusinessModel.GetAllByCodeRegroupementArticle(_db, 101).Select(a => a.Code));
        }
    }
}
