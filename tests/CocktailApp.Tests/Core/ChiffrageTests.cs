using System;
using System.Collections.Generic;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Tests.App;
using CocktailApp.Tests.Jobs;
using Xunit;

namespace CocktailApp.Tests.Core
{
    // The pricing engine as the view models call it, on a profile database filled with the rows each rule reads.
    [Collection("App")]
    public class ChiffrageTests : IDisposable
    {
        private readonly string _db;
        private readonly Chiffrage _chiffrage = new Chiffrage();
        private readonly ClientEntity _client = new ClientEntity { Code = 1, CodeEntrepot = 1, CodeTarif = 1, CodeCategorieProfessionnelle = 1, NombreDecimales = 3, ApplicationPrixSpeciaux = "O", ApplicationRemises = "O", ApplicationPromotions = "O", ApplicationRemisesQte = "O" };

        // A beer sold by crates of 24 (20 % TVA, duties outside the price), a spirit (duties inside, vignette SS).
        private readonly ArticleEntity _biere = new ArticleEntity { Code = 10, UniteConso = "U", CdtUniteConso = 1, UniteVente = "C", CdtUniteVente = 24, PrixEmballageUniteConso = 0.1m, PrixEmballageUniteVente = 4.8m, TauxTva = 20, MontantDroitsExclus = 0.1m };
        private readonly ArticleEntity _pastis = new ArticleEntity { Code = 20, UniteConso = "U", CdtUniteConso = 1, UniteVente = "K", CdtUniteVente = 6, TauxTva = 20, MontantDroitsInclus = 7.8m, MontantVignetteSS = 2.5m };

        public ChiffrageTests()
        {
            _db = AppFixture.NewPhone();
            _chiffrage.LoadParametre(new ParametreEntity { Code = 1, DecimalesArrondiTTC = 2, ArrondiTTC05 = "N", TauxTVAVignetteSS = 20, TauxTVAPort = 20, TauxTVAFacturation = 20 }, true);
            _chiffrage.LoadClient(_client, true);
            _chiffrage.LoadUtilisateur(new UtilisateurEntity { Code = 1, CodeTarif = 2 }, true);
            TarifBusinessModel.Insert(_db, new TarifEntity { Code = 1, TarifHtTtc = "H" });
            TarifArticleBusinessModel.Insert(_db, new TarifArticleEntity { Code = 1, CodeArticle = 10, CodeTarif = 1, PrixVenteHTVigueur = 2m });
            TarifArticleBusinessModel.Insert(_db, new TarifArticleEntity { Code = 2, CodeArticle = 20, CodeTarif = 1, PrixVenteHTVigueur = 14.5m });
        }

        // The next test of the collection starts on a phone without this profile.
        public void Dispose() => AppEnvironment.Instance.Utilisateur = null;

        [Fact]
        public void TariffPrice_OfTheClientElseTheUser_HtOrTtc_WithDutiesVignetteAndTva()
        {
            var biere = _chiffrage.CalculePrixArticle(_biere);
            var pastis = _chiffrage.CalculePrixArticle(_pastis, "", 0, 0, false, "", null, null);

            Assert.Equal(2m, biere.PrixVenteHT);
            Assert.Equal(2.52m, biere.PrixVenteTTC);       // (2 + 0.1 duties) x 1.2
            Assert.Equal(0.1m, biere.MontantDroitsExclus);
            Assert.Equal(14.5m, pastis.PrixVenteHT);
            Assert.Equal(20.4m, pastis.PrixVenteTTC);      // (14.5 + 2.5 vignette) x 1.2, duties 7.8 inside the HT
            Assert.Equal(7.8m, pastis.MontantDroitsInclus);
            Assert.Equal("T", biere.TypePrix);

            // a tariff without the duties the article carries in its price
            TarifBusinessModel.Update(_db, new TarifEntity { Code = 1, TarifHtTtc = "H", DroitsInclus = "N" });
            Assert.Equal((22.3m, 29.76m), (_chiffrage.CalculePrixArticle(_pastis).PrixVenteHT, _chiffrage.CalculePrixArticle(_pastis).PrixVenteTTC));

            // no tariff on the client: the user's, here in TTC
            _client.CodeTarif = 0;
            TarifBusinessModel.Insert(_db, new TarifEntity { Code = 2, TarifHtTtc = "T" });
            TarifArticleBusinessModel.Insert(_db, new TarifArticleEntity { Code = 3, CodeArticle = 20, CodeTarif = 2, PrixVenteTTCVigueur = 21m });
            pastis = _chiffrage.CalculePrixArticle(_pastis);
            Assert.Equal((15m, 21m), (pastis.PrixVenteHT, pastis.PrixVenteTTC));
        }

        [Fact]
        public void FuturePrice_AppliesFromItsDate()
        {
            var hier = DateTime.Today.AddDays(-1);
            var demain = DateTime.Today.AddDays(1);
            TarifArticleBusinessModel.Update(_db, new TarifArticleEntity { Code = 1, CodeArticle = 10, CodeTarif = 1, PrixVenteHTVigueur = 2m, PrixVenteHTFutur = 2.2m, AnneeFutur = demain.Year, MoisFutur = demain.Month, JourFutur = demain.Day });
            Assert.Equal(2m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);

            TarifArticleBusinessModel.Update(_db, new TarifArticleEntity { Code = 1, CodeArticle = 10, CodeTarif = 1, PrixVenteHTVigueur = 2m, PrixVenteHTFutur = 2.2m, AnneeFutur = hier.Year, MoisFutur = hier.Month, JourFutur = hier.Day });
            Assert.Equal(2.2m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);
        }

        [Fact]
        public void ExceptionTariff_ForTheArticlesFamily_ElseTheClientsTariffWhenTheParametreSaysSo()
        {
            _biere.CodeFamille = 102;
            ExceptionTarifBusinessModel.Insert(_db, new ExceptionTarifEntity { Code = 1, CodeClient = 1, CodeFamille = 102, CodeTarif = 3 });
            TarifArticleBusinessModel.Insert(_db, new TarifArticleEntity { Code = 3, CodeArticle = 10, CodeTarif = 3, PrixVenteHTVigueur = 1.8m });

            Assert.Equal(1.8m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);
            Assert.Equal(14.5m, _chiffrage.CalculePrixArticle(_pastis).PrixVenteHT);    // another family

            TarifArticleBusinessModel.Delete(_db, 3);
            Assert.Equal(0m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);
            _chiffrage.LoadParametre(new ParametreEntity { DecimalesArrondiTTC = 2, ApplicationTarifClientSiExceptionInexistant = "O" }, true);
            Assert.Equal(2m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);
        }

        [Fact]
        public void SpecialPriceAndMarket_ReplaceTheTariffPriceWhileInForce()
        {
            _client.CodeMarche = 5;
            MarcheBusinessModel.Insert(_db, new MarcheEntity { Code = 5, AnneeDebut = 2020, MoisDebut = 1, JourDebut = 1, AnneeFin = 2099, MoisFin = 12, JourFin = 31 });
            MarcheArticleBusinessModel.Insert(_db, new MarcheArticleEntity { Code = 1, CodeMarche = 5, CodeArticle = 20, PrixVenteVigueur = 13m });
            PrixSpecialBusinessModel.Insert(_db, new PrixSpecialEntity { Code = 1, CodeArticle = 10, CodeClient = 1, PrixVenteVigueur = 1.5m, AnneeDebut = 2020, MoisDebut = 1, JourDebut = 1, AnneeFin = 2099, MoisFin = 12, JourFin = 31 });
            PrixSpecialBusinessModel.Insert(_db, new PrixSpecialEntity { Code = 2, CodeArticle = 20, CodeClient = 1, PrixVenteVigueur = 9m, AnneeFin = 2021, MoisFin = 12, JourFin = 31 });

            var biere = _chiffrage.CalculePrixArticle(_biere);
            Assert.Equal(1.5m, biere.PrixVenteHT);
            Assert.Equal(1.92m, biere.PrixVenteTTC);
            Assert.Equal(13m, _chiffrage.CalculePrixArticle(_pastis).PrixVenteHT);      // the special price ended in 2021

            _client.ApplicationPrixSpeciaux = "N";
            Assert.Equal(2m, _chiffrage.CalculePrixArticle(_biere).PrixVenteHT);
        }

        [Fact]
        public void Discounts_PercentOrAmount_MostPreciseFirst_NoneUnderAnException()
        {
            _biere.CodeFamille = 102;
            RemiseBusinessModel.Insert(_db, new RemiseEntity { Code = 1, CodeClient = 1, CodeFamille = 102, PourcentageVigeur = 10 });
            RemiseBusinessModel.Insert(_db, new RemiseEntity { Code = 2, CodeCategorieProfessionnelle = 1, CodeArticle = 10, MontantVigueur = 0.3m });
            RemiseBusinessModel.Insert(_db, new RemiseEntity { Code = 3, CodeClient = 1, CodeArticle = 20, PourcentageVigeur = 10 });

            var biere = _chiffrage.CalculePrixArticle(_biere);
            var pastis = _chiffrage.CalculePrixArticle(_pastis);

            Assert.Equal(1.7m, biere.PrixVenteHT);         // the article's amount before the family's percent
            Assert.Equal(2.16m, biere.PrixVenteTTC);
            Assert.Equal(13.05m, pastis.PrixVenteHT);

            ExceptionRemiseBusinessModel.Insert(_db, new ExceptionRemiseEntity { Code = 1, CodeClient = 1, CodeArticle = 20 });
            Assert.Equal(14.5m, _chiffrage.CalculePrixArticle(_pastis).PrixVenteHT);
        }

        [Fact]
        public void PromotionPrice_ForAllClients_NotDiscounted_AndShownWithItsMiseEnAvant()
        {
            PromotionBusinessModel.Insert(_db, new PromotionEntity { Code = 1, CodeEntrepot = 1, CodeArticle = 10, TypePromotion = "T", PrixPromo = 1.85m, TypeMontant = "P", AnneeFin = 2099, MoisFin = 12, JourFin = 31 });
            PromotionBusinessModel.Insert(_db, new PromotionEntity { Code = 2, CodeArticle = 20, TypePromotion = "C", CodeClient = 2, PrixPromo = 1m, TypeMontant = "P" });
            MiseEnAvantBusinessModel.Insert(_db, new MiseEnAvantEntity { Code = 7, TypeFichier = "PROMO", CodeFichier = 1 });
            RemiseBusinessModel.Insert(_db, new RemiseEntity { Code = 1, CodeClient = 1, PourcentageVigeur = 10 });

            var biere = _chiffrage.CalculePrixArticle(_biere, "", 0, 0, false, "", null, null);
            var pastis = _chiffrage.CalculePrixArticle(_pastis, "", 0, 0, false, "", null, null);

            Assert.Equal("P", biere.TypePrix);
            Assert.Equal(1.85m, biere.PrixVenteHT);
            Assert.Equal(2.34m, biere.PrixVenteTTC);
            Assert.Equal(7, biere.MiseEnAvantPromotion.Code);
            Assert.Equal("T", pastis.TypePrix);                 // another client's promotion
            Assert.Equal(13.05m, pastis.PrixVenteHT);
        }

        [Fact]
        public void PromotionFreeQuantity_PerQuantityBought_InItsUnits_AndTheFreeLineIsPricedAtZero()
        {
            JustificatifPrixZeroBusinessModel.Insert(_db, new JustificatifPrixZeroEntity { Code = 1, CodeJustificatifPrixZero = "P", ImpacteConsigne = "O" });
            _chiffrage.LoadParametre(new ParametreEntity { DecimalesArrondiTTC = 2, CodeJPZPromotion = "P", DroitsFacturesGratuites = "O" }, true);
            PromotionBusinessModel.Insert(_db, new PromotionEntity { Code = 1, CodeArticle = 10, TypePromotion = "T", QuantiteDonnant = 48, UniteDonnant = "U", QuantiteDonnee = 1, UniteDonnee = "C" });

            var une = _chiffrage.CalculePrixArticle(_biere, "C", 1, 0, false, "", new List<IRemiseQuantitativeCumul>(), null);
            var cinq = _chiffrage.CalculePrixArticle(_biere, "C", 5, 0, false, "", new List<IRemiseQuantitativeCumul>(), null);

            Assert.Equal("P", une.TypePrix);
            Assert.Empty(une.LignesDonnees);
            var donnee = Assert.Single(cinq.LignesDonnees);     // 5 crates = 120 bottles: twice 48
            Assert.Equal((10, "C", 24, 2m, 1, "P"), (donnee.CodeArticle, donnee.Unite, donnee.Conditionnement, donnee.Quantite, donnee.CodePromotion, donnee.CodeJustificatifPrixZero));
            Assert.Equal(2m, cinq.PrixVenteHT);
            Assert.Equal(0.2m, cinq.MontantConsigne);           // the crate's 4.80 over 24 bottles

            var gratuit = _chiffrage.CalculePrixArticle(_biere, donnee.Unite, donnee.Quantite, 0, true, donnee.CodeJustificatifPrixZero, null, null);
            Assert.Equal((0m, 0.1m, 0.2m, 0.12m), (gratuit.PrixVenteHT, gratuit.MontantDroitsExclus, gratuit.MontantConsigne, gratuit.PrixVenteTTC));
        }

        [Fact]
        public void QuantityDiscountAmount_FromItsMinimumInItsUnit()
        {
            RemiseQuantitativeBusinessModel.Insert(_db, new RemiseQuantitativeEntity { Code = 1, TypeClient = "C", CodeClient = 1, CodeArticle = 10, QuantiteMinimumVigueur = "48", UniteMinimumVigueur = "U", TypeMontantVigueur = "M", MontantVigueur = "0.25" });
            MiseEnAvantBusinessModel.Insert(_db, new MiseEnAvantEntity { Code = 8, TypeFichier = "REMQTE", CodeFichier = 1 });

            var catalogue = _chiffrage.CalculePrixArticle(_biere);
            var une = _chiffrage.CalculePrixArticle(_biere, "C", 1);
            var deux = _chiffrage.CalculePrixArticle(_biere, "C", 2);

            Assert.Equal(("Q", 2m, 8), (catalogue.TypePrix, catalogue.PrixVenteHT, catalogue.MiseEnAvantRemiseQuantitative.Code));
            Assert.Equal(2m, une.PrixVenteHT);
            Assert.Equal(1.75m, deux.PrixVenteHT);           // 2 crates = 48 bottles
            Assert.Equal(2.22m, deux.PrixVenteTTC);
        }

        [Fact]
        public void QuantityDiscountFreeArticle_OfAList_ChosenByTheClient_WithItsCumul()
        {
            _chiffrage.LoadParametre(new ParametreEntity { DecimalesArrondiTTC = 2, CodeJPZRemiseQuantitative = "G" }, true);
            var cola = new ArticleEntity { Code = 30, UniteConso = "U", CdtUniteConso = 1, UniteVente = "K", CdtUniteVente = 24, TauxTva = 5.5m };
            var light = new ArticleEntity { Code = 31, UniteConso = "U", CdtUniteConso = 1, UniteVente = "K", CdtUniteVente = 24, TauxTva = 5.5m };
            ArticleBusinessModel.InsertAll(_db, new[] { cola, light });
            TarifArticleBusinessModel.Insert(_db, new TarifArticleEntity { Code = 3, CodeArticle = 30, CodeTarif = 1, PrixVenteHTVigueur = 0.5m });
            ListeArticleLigneBusinessModel.InsertAll(_db, new[] { new ListeArticleLigneEntity { Code = 1, CodeListeArticle = 4, Rang = 1, CodeArticle = 30 }, new ListeArticleLigneEntity { Code = 2, CodeListeArticle = 4, Rang = 2, CodeArticle = 31 } });
            RemiseQuantitativeBusinessModel.Insert(_db, new RemiseQuantitativeEntity { Code = 1, TypeClient = "T", CodeArticle = 30, CodeListeArticle = 4, QuantiteMinimumVigueur = "10", UniteMinimumVigueur = "K", TypeMontantVigueur = "G", QuantiteDonneeVigueur = "1", UniteDonneeVigueur = "K", TypeArticleDonneVigueur = "L", GroupeVigueur = "O", GratuiteCumulee = "O" });
            RemiseQuantitativeCumulBusinessModel.Insert(_db, new RemiseQuantitativeCumulEntity { Code = 1, CodeClient = 1, CodeRemiseQuantitative = 1, Quantite = 3 });

            // 8 cartons with the 3 acquired earlier: one free carton of the list's first article, 1 carton left over
            var cumuls = new List<IRemiseQuantitativeCumul>();
            var premiere = _chiffrage.CalculePrixArticle(cola, "K", 8, 0, false, "", cumuls, null);
            Assert.Equal(("Q", 11m, 10m), (premiere.TypePrix, premiere.QuantiteCum, premiere.QuantiteConso));
            var donnee = Assert.Single(premiere.LignesDonnees);
            Assert.Equal((30, "K", 24, 1m, 1, 4, "G"), (donnee.CodeArticle, donnee.Unite, donnee.Conditionnement, donnee.Quantite, donnee.CodeRemiseQuantitative, donnee.CodeListeArticle, donnee.CodeJustificatifPrixZero));

            // next line, as CommandeViewModel hands the rest on: 1 + 19 = 20 cartons, twice the minimum; the client chose the light cola
            cumuls.Add(new RemiseQuantitativeCumulEntity { CodeClient = 1, CodeRemiseQuantitative = 1, Quantite = premiere.QuantiteCum - premiere.QuantiteConso });
            var seconde = _chiffrage.CalculePrixArticle(cola, "K", 19, 0, false, "", cumuls, new CommandeDonneEntity { CodeLigne = 2, CodeRemiseQuantitative = 1, CodeListeArticle = 4, CodeArticle = 31 });
            Assert.Equal((20m, 20m), (seconde.QuantiteCum, seconde.QuantiteConso));
            donnee = Assert.Single(seconde.LignesDonnees);
            Assert.Equal((31, 2m), (donnee.CodeArticle, donnee.Quantite));
            Assert.Equal(0.5m, seconde.PrixVenteHT);
        }

        [Fact]
        public void OrderTotal_ByTvaRate_WithShippingAndInvoicingFees()
        {
            _chiffrage.LoadParametre(new ParametreEntity { DecimalesArrondiTTC = 2, TauxTVAVignetteSS = 20, TauxTVAPort = 20, TauxTVAFacturation = 20, NombreColsParColis = 6 }, true);
            _client.CodeFraisFacturation = 1;
            TarifBusinessModel.Update(_db, new TarifEntity { Code = 1, TarifHtTtc = "H", CodeFraisPort = 1 });
            FraisPortBusinessModel.Insert(_db, new FraisPortEntity { Code = 1, TypeFraisPort = "C", QuantiteMaximumVigueur01 = 15, MontantPortVigueur01 = 5, QuantiteMinimumVigueur02 = 15, QuantiteMaximumVigueur02 = 30, MontantPortVigueur02 = 10 });
            FraisFacturationBusinessModel.Insert(_db, new FraisFacturationEntity { Code = 1, MontantFactureFin1 = 199.999m, MontantFrais1 = 4.5m, MontantFactureDebut2 = 200, MontantFactureFin2 = 99999, MontantFrais2 = 1 });
            var lignes = new List<CommandeLigneEntity>
            {
                new CommandeLigneEntity { CodeArticle = 10, Unite = "C", Conditionnement = 24, Quantite = 2, TauxTva = 20, PrixVenteHT = 2m, MontantDroitsExclus = 0.1m, MontantConsigne = 0.2m },
                new CommandeLigneEntity { CodeArticle = 40, Unite = "U", Conditionnement = 1, Quantite = 6, TauxTva = 5.5m, PrixVenteHT = 1.5m },
                new CommandeLigneEntity { CodeArticle = 20, Unite = "K", Conditionnement = 6, Quantite = 1, TauxTva = 20, PrixVenteHT = 14.5m, MontantDroitsInclus = 7.8m, MontantVignetteSS = 2.5m },
                new CommandeLigneEntity { CodeArticle = 10, Unite = "C", Conditionnement = 24, Quantite = 1, TauxTva = 20, MontantDroitsExclus = 0.1m, IsLigneDonnee = true }
            };

            var commande = _chiffrage.ChiffreCommande(new CommandeEntity { CodeClient = 1 }, lignes);

            // 84 bottles = 14 parcels: 5 shipping; 214.20 HT of goods: 1 invoicing
            Assert.Equal((192m, 7.2m, 15m, 9.6m), (commande.MontantMarchandise, commande.MontantDroitsExclus, commande.MontantVignetteSS, commande.MontantConsigne));
            Assert.Equal((5m, 1m), (commande.MontantFraisPort, commande.MontantFraisFacturation));
            Assert.Equal((20m, 211.2m, 42.24m, 253.44m), (commande.TauxTva1, commande.MontantHT1, commande.MontantTva1, commande.MontantTTC1));
            Assert.Equal((5.5m, 9m, 0.5m, 9.5m), (commande.TauxTva2, commande.MontantHT2, commande.MontantTva2, commande.MontantTTC2));
            Assert.Equal((220.2m, 42.74m, 262.94m, 272.54m), (commande.MontantHT, commande.MontantTva, commande.MontantTTC, commande.MontantTotal));

            var vide = _chiffrage.ChiffreCommande(new CommandeEntity { CodeClient = 1 }, new List<CommandeLigneEntity>());
            Assert.Equal((0m, 0m), (vide.MontantFraisPort, vide.MontantTotal));
        }
    }

    // The engine on what a sync brought from the server's data files, for rep@cocktail.test's first client.
    [Collection("App")]
    public sealed class ChiffrageSynchroTests
    {
        [Fact]
        public void AfterTheFirstSync_EveryArticleOfTheServerIsPricedAboveZero_WithTheRulesOfItsData()
        {
            using var session = new PhoneSession();
            session.LogIn("rep@cocktail.test");

            var database = AppEnvironment.Instance.GetProfileDatabaseFile();
            var articles = ArticleBusinessModel.GetAll(database);
            Assert.Equal(session.Data("article.json").Count, articles.Count);
            Assert.Equal(1, Chiffrage.Instance.Client.Code);
            var prix = articles.ToDictionary(article => article.Code, article => Chiffrage.Instance.CalculePrixArticle(article, "", 0, 0, false, "", null, null));
            Assert.All(prix, item => Assert.True(item.Value.PrixVenteHT > 0 && item.Value.PrixVenteTTC > item.Value.PrixVenteHT, item.Key + " is not priced"));

            Assert.Equal((2.397m, 3.07m), (prix[102003].PrixVenteHT, prix[102003].PrixVenteTTC));
            Assert.Equal(("P", 1.85m, 1), (prix[102001].TypePrix, prix[102001].PrixVenteHT, prix[102001].MiseEnAvantPromotion.Code));
            Assert.Equal(1.369m, prix[302004].PrixVenteHT);        // 10 % discount
            var cola = Chiffrage.Instance.CalculePrixArticle(articles.Single(article => article.Code == 301001), "K", 10, 0, false, "", new List<IRemiseQuantitativeCumul>(), null);
            Assert.Equal(("Q", 2, 301001, 1m), (cola.TypePrix, cola.MiseEnAvantRemiseQuantitative.Code, cola.LignesDonnees.Single().CodeArticle, cola.LignesDonnees.Single().Quantite));
        }
    }
}
