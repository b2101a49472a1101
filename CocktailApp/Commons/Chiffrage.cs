/*
 * Computes article prices and order totals from pricing rules stored in the local profile
 * database. CalculePrixArticle starts from the tariff price, lets an exception tariff, a market
 * and a special price override it, and applies a promotion. It then applies client discounts, the
 * caller's percentage and a quantity discount, rounds HT and derives TTC, collecting any
 * free-article lines. ChiffreCommande sums lines into up to five VAT-rate slots, adds sticker,
 * shipping and invoicing fees, and computes totals. Both read Parametre, Client and Utilisateur,
 * which must be set through the Load methods first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;

namespace CocktailApp.Commons
{
    // Moteur de chiffrage. Prix par unité de base (une unité en vaut son Cdt) ; une ligne vaut Quantite x Conditionnement.
    // - tarif : Client.CodeTarif, sinon Utilisateur.CodeTarif ; TarifArticle PrixVenteHT/TTCVigueur, ...Futur dès Annee/Mois/JourFutur.
    // - exception de tarif : ExceptionTarif du client (famille, regroupements, fournisseur) ; sans prix :
    //   Parametre.ApplicationTarifClientSiExceptionInexistant. Marché : Client.CodeMarche, Marche/MarcheArticle en cours.
    // - prix spécial : Client.ApplicationPrixSpeciaux, PrixSpecial du client ou de Client.CodeClientPrixSpecial, en cours.
    // - HT/TTC : Tarif.TarifHtTtc ("T" : prix TTC) ; TTC = (HT + Article.MontantDroitsExclus + MontantVignetteSS) x (1 + TauxTva),
    //   Parametre.DecimalesArrondiTTC/ArrondiTTC05 ; DroitsInclus "N" (tarif, marché) : Article.MontantDroitsInclus s'ajoute au HT.
    // - remise : Client.ApplicationRemises ; Remise du client ou de sa catégorie (article, famille, regroupement, tarif), pourcentage
    //   et montant, sauf ExceptionRemise ; sur prix spécial/marché/exception si Parametre.ApplicationRemisePrixSpecialChangementTarif ;
    //   HT arrondi à Client.NombreDecimales.
    // - promotion ("P") : Client.ApplicationPromotions ; Promotion en cours de l'article : PrixPromo (TypeMontant), QuantiteDonnee
    //   UniteDonnee CodeArticleDonne par QuantiteDonnant UniteDonnant (Parametre.CodeJPZPromotion) ; MiseEnAvant "PROMO".
    // - remise quantitative ("Q") : Client.ApplicationRemisesQte ; RemiseQuantitative par Priorite, ...Vigueur/...Futur :
    //   QuantiteMinimum UniteMinimum, TypeMontant ("G" donné, "P" %, sinon montant), Groupe, QuantiteDonnee UniteDonnee de
    //   CodeArticleDonne ou de CodeListeArticle (TypeArticleDonne "L", choix ICommandeDonne), QuantiteLimite ; GratuiteCumulee
    //   "O"/"C" : QuantiteCum (reste des cumuls, sinon RemiseQuantitativeCumul), QuantiteConso ; MiseEnAvant "REMQTE".
    // - article donné : HT 0, droits si Parametre.DroitsFacturesGratuites, vignette/consigne si JustificatifPrixZero.Impacte...
    // - consigne : PrixEmballage de l'unité / son Cdt.
    // - commande : totaux par TauxTva ; vignette à Parametre.TauxTVAVignetteSS ; frais de port Tarif.CodeFraisPort (tranches, en
    //   colis de Parametre.NombreColsParColis si TypeFraisPort "C") et de facturation Client.CodeFraisFacturation (tranches du HT).
    public class Chiffrage
    {
        /// <summary>
        /// Instance is shared application-wide. A Load call on it changes pricing for every caller
        /// that uses Instance, while the copy constructor gives an independent context.
        /// </summary>
        public static Chiffrage Instance { get; } = new Chiffrage();

        public IParametre Parametre { get; private set; }

        public IClient Client { get; private set; }

        public IUtilisateur Utilisateur { get; private set; }

        public Chiffrage()
        {
        }

        /// <summary>
        /// Copies the three references, so a later Load on either object does not affect the other.
        /// The referenced parameter, client and user objects themselves stay shared.
        /// </summary>
        public Chiffrage(Chiffrage chiffrage)
        {
            this.Parametre = chiffrage.Parametre;
            this.Client = chiffrage.Client;
            this.Utilisateur = chiffrage.Utilisateur;
        }

        public void LoadParametre(IParametre parametre, bool recharger)
        {
            // With a null Parametre, every parameter-dependent option takes its fallback branch:
            // droits on free articles are cleared, TTC rounds to 2 decimals, and the free-article
            // justification codes are empty.
            this.Parametre = parametre;
        }

        public void LoadClient(IClient client, bool recharger)
        {
            // A null client skips every client rule: exception tariffs, market, special prices,
            // promotions, discounts, quantity discounts, HT rounding and invoicing fees. The
            // tariff then comes from the user.
            this.Client = client;
        }

        public void LoadUtilisateur(IUtilisateur utilisateur, bool recharger)
        {
            this.Utilisateur = utilisateur;
        }

        /// <summary>
        /// Returns prices per base unit for one article. An empty unite means UniteConso, and
        /// quantite plus unite drive the promotion and quantity-discount thresholds. remise is a
        /// percentage, cumuls holds quantities accumulated by earlier lines of the same order, and
        /// commandeDonne selects the gift chosen from a list. The steps run in order, and each
        /// later step overrides prixVente.
        /// </summary>
        public PrixArticle CalculePrixArticle(IArticle article, string unite = "", decimal quantite = 0, decimal remise = 0, bool isDonne = false, string codeJustificatifPrixZero = "", List<IRemiseQuantitativeCumul> cumuls = null, ICommandeDonne commandeDonne = null)
        {
            var database = AppEnvironment.Instance.GetProfileDatabaseFile();
            // MontantConsigne is the unit's packaging price spread over its base units. For
            // example, a case of 12 with a packaging price of 2.40 gives 0.20 per base unit.
            var prix = new PrixArticle
            {
                TypePrix = "T",
                TauxTva = article.TauxTva,
                MontantDroitsInclus = article.MontantDroitsInclus,
                MontantDroitsExclus = article.MontantDroitsExclus,
                MontantVignetteSS = article.MontantVignetteSS,
                MontantConsigne = Emballage(article, string.IsNullOrEmpty(unite) ? article.UniteConso : unite) / Conditionnement(article, string.IsNullOrEmpty(unite) ? article.UniteConso : unite),
                LignesDonnees = new List<IArticleDonne>()
            };

            // Article donné : prix zéro ; droits si Parametre.DroitsFacturesGratuites = "O", vignette et consigne si le justificatif les impacte
            if (isDonne)
            {
                // The justification can be null when the code is empty or unknown. In that case
                // the sticker and deposit are both cleared, because the checks below treat null as
                // "not impacted".
                var justificatif = JustificatifPrixZeroBusinessModel.GetByCodeJustificatifPrixZero(database, codeJustificatifPrixZero);
                if (this.Parametre == null || this.Parametre.DroitsFacturesGratuites != "O")
                    prix.MontantDroitsExclus = 0;
                if (justificatif == null || justificatif.ImpacteVignetteSS != "O")
                    prix.MontantVignetteSS = 0;
                if (justificatif == null || justificatif.ImpacteConsigne != "O")
                    prix.MontantConsigne = 0;
                // A free article's TTC is only what remains of droits and sticker, with VAT
                // applied. For example, droits of 0.50 and no sticker at 20% VAT give 0.60.
                prix.PrixVenteTTC = this.CalculeTTC(prix, 0);
                return prix;
            }

            // Tarif du client, sinon de l'utilisateur ; une exception de tarif du client pour l'article en donne un autre
            int codeTarif = this.CodeTarif();
            bool changementTarif = false;
            ITarifArticle tarifArticle = null;
            if (this.Client != null)
            {
                // Only the first matching exception is considered, because of the break below. A
                // code of 0 acts as a wildcard, so an exception with all four codes at 0 matches
                // every article.
                foreach (var exceptionTarif in ExceptionTarifBusinessModel.GetAllByCodeClient(database, this.Client.Code))
                {
                    if (Correspond(exceptionTarif.CodeFamille, article.CodeFamille) && Correspond(exceptionTarif.CodeRegroupementFamille, article.CodeRegroupementFamille) && Correspond(exceptionTarif.CodeRegroupementBoissons, article.CodeRegroupementBoissons) && Correspond(exceptionTarif.CodeFournisseur, article.CodeFournisseur))
                    {
                        tarifArticle = TarifArticleBusinessModel.GetByCodeArticleAndCodeTarif(database, article.Code, exceptionTarif.CodeTarif);
                        if (tarifArticle != null)
                        {
                            codeTarif = exceptionTarif.CodeTarif;
                            changementTarif = true;
                        }
                        else if (this.Parametre == null || this.Parametre.ApplicationTarifClientSiExceptionInexistant != "O")
                        {
                            return prix;
                        }
                        break;
                    }
                }
            }

            // A missing tarif makes the price treated as HT with no droits-inclus adjustment.
            var tarif = TarifBusinessModel.Get(database, codeTarif);
            if (tarifArticle == null)
                tarifArticle = TarifArticleBusinessModel.GetByCodeArticleAndCodeTarif(database, article.Code, codeTarif);

            bool ttc = tarif != null && tarif.TarifHtTtc == "T";
            string droitsInclus = tarif != null ? tarif.DroitsInclus : "";
            decimal prixVente = 0;
            if (tarifArticle != null)
            {
                // The future price takes over on its date. Before that date, or when AnneeFutur is
                // 0, the current price is used.
                bool futur = EstAtteinte(tarifArticle.AnneeFutur, tarifArticle.MoisFutur, tarifArticle.JourFutur);
                if (ttc)
                    prixVente = futur ? tarifArticle.PrixVenteTTCFutur : tarifArticle.PrixVenteTTCVigueur;
                else
                    prixVente = futur ? tarifArticle.PrixVenteHTFutur : tarifArticle.PrixVenteHTVigueur;
            }

            // Marché du client : le prix de l'article dans le marché en cours
            if (this.Client != null && this.Client.CodeMarche != 0)
            {
                // A market price in force replaces the tariff price and brings its own
                // DroitsInclus flag. It also sets changementTarif, which blocks ordinary discounts
                // unless the parameter allows them.
                var marche = MarcheBusinessModel.Get(database, this.Client.CodeMarche);
                if (marche != null && EstEnCours(marche.AnneeDebut, marche.MoisDebut, marche.JourDebut, marche.AnneeFin, marche.MoisFin, marche.JourFin))
                {
                    foreach (var marcheArticle in MarcheArticleBusinessModel.GetAllByCodeMarche(database, marche.Code))
                    {
                        if (marcheArticle.CodeArticle == article.Code && EstEnCours(marcheArticle.AnneeDebut, marcheArticle.MoisDebut, marcheArticle.JourDebut, marcheArticle.AnneeFin, marcheArticle.MoisFin, marcheArticle.JourFin))
                        {
                            prixVente = EstAtteinte(marcheArticle.AnneeFutur, marcheArticle.MoisFutur, marcheArticle.JourFutur) ? marcheArticle.PrixVenteFutur : marcheArticle.PrixVenteVigueur;
                            droitsInclus = marche.DroitsInclus;
                            changementTarif = true;
                            break;
                        }
                    }
                }
            }

            // Prix spécial du client (ou du client dont il prend les prix spéciaux)
            if (this.Client != null && this.Client.ApplicationPrixSpeciaux == "O")
            {
                // Special prices are checked after the market, so a special price in force wins
                // over both market and tariff. Only the first one found for the article is used.
                foreach (var prixSpecial in PrixSpecialBusinessModel.GetAllByCodeCient(database, this.Client.Code, this.Client.CodeClientPrixSpecial))
                {
                    if (prixSpecial.CodeArticle == article.Code && EstEnCours(prixSpecial.AnneeDebut, prixSpecial.MoisDebut, prixSpecial.JourDebut, prixSpecial.AnneeFin, prixSpecial.MoisFin, prixSpecial.JourFin))
                    {
                        prixVente = EstAtteinte(prixSpecial.AnneeFutur, prixSpecial.MoisFutur, prixSpecial.JourFutur) ? prixSpecial.PrixVenteFutur : prixSpecial.PrixVenteVigueur;
                        changementTarif = true;
                        break;
                    }
                }
            }

            // Promotion du client, de sa catégorie, de son tarif ou de tous, en cours et pas épuisée : prix promo ("P" : le prix,
            // sinon un montant ôté) et quantités données par QuantiteDonnant atteinte
            if (this.Client != null && this.Client.ApplicationPromotions == "O")
            {
                // Takes the first matching promotion in query order. QuantiteEnPromo 0 means
                // unlimited; otherwise the promotion ends once QuantiteVendue reaches it.
                var promotion = PromotionBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(database, this.Client.Code, this.Client.CodeCategorieProfessionnelle, codeTarif)
                    .FirstOrDefault(item => item.CodeArticle == article.Code && Correspond(item.CodeEntrepot, this.Client.CodeEntrepot) && EstEnCours(item.AnneeDebut, item.MoisDebut, item.JourDebut, item.AnneeFin, item.MoisFin, item.JourFin) && (item.QuantiteEnPromo == 0 || item.QuantiteVendue < item.QuantiteEnPromo));
                if (promotion != null)
                {
                    prix.TypePrix = "P";
                    prix.Promotion = promotion;
                    prix.MiseEnAvantPromotion = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(database, this.Client.CodeEntrepot, this.Client.CodeCategorieProfessionnelle, codeTarif, this.Client.Code, "PROMO", promotion.Code);
                    // TypeMontant "P" replaces the price with PrixPromo; any other type subtracts
                    // it, so 10.00 with 1.50 gives 8.50. A PrixPromo of 0 keeps the price and only
                    // gives articles.
                    if (promotion.PrixPromo != 0)
                        prixVente = promotion.TypeMontant == "P" ? promotion.PrixPromo : prixVente - promotion.PrixPromo;

                    if (promotion.QuantiteDonnant > 0 && promotion.QuantiteDonnee > 0)
                    {
                        // Counts whole QuantiteDonnant batches in the ordered quantity, expressed
                        // in UniteDonnant. For example, 7 bottles with QuantiteDonnant 3 gives 2
                        // batches, so 2 × QuantiteDonnee is given.
                        decimal fois = Math.Floor(Convertit(article, quantite, unite, promotion.UniteDonnant) / promotion.QuantiteDonnant);
                        if (fois > 0)
                        {
                            var articleDonne = promotion.CodeArticleDonne != 0 ? ArticleBusinessModel.Get(database, promotion.CodeArticleDonne) : article;
                            prix.LignesDonnees.Add(new ArticleDonne
                            {
                                CodeArticle = articleDonne.Code,
                                Unite = promotion.UniteDonnee,
                                Conditionnement = Conditionnement(articleDonne, promotion.UniteDonnee),
                                Quantite = fois * promotion.QuantiteDonnee,
                                TypeDonne = "P",
                                CodePromotion = promotion.Code,
                                CodeJustificatifPrixZero = this.Parametre != null ? this.Parametre.CodeJPZPromotion : ""
                            });
                        }
                    }
                }
            }

            // For a TTC tariff, the price is converted back to HT by CalculeHT. For example, 12.00
            // TTC at 20% VAT with 0.50 droits exclus and no sticker gives 10.00 − 0.50 = 9.50.
            prix.PrixVenteHT = ttc ? this.CalculeHT(prix, prixVente) : prixVente;

            // Un prix donné sans les droits que l'article porte dans son prix
            if (droitsInclus == "N")
                prix.PrixVenteHT += article.MontantDroitsInclus;

            // Records whether any discount changed HT. If none did, the TTC of a TTC tariff is
            // returned as prixVente itself instead of being recomputed from the rounded HT.
            bool remisee = false;

            // Remises du client ou de sa catégorie pour l'article, sa famille ou son regroupement, sauf exception de remise
            if (this.Client != null && this.Client.ApplicationRemises == "O" && (prix.Promotion == null || prix.Promotion.PrixPromo == 0) && (!changementTarif || (this.Parametre != null && this.Parametre.ApplicationRemisePrixSpecialChangementTarif == "O")))
            {
                // Any matching exception blocks the discount. With the 0 wildcard, an exception
                // whose article code is 0 and whose family matches covers the whole family.
                bool exceptionRemise = ExceptionRemiseBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelle(database, this.Client.Code, this.Client.CodeCategorieProfessionnelle).Any(item => Correspond(item.CodeArticle, article.Code) && Correspond(item.CodeFamille, article.CodeFamille) && Correspond(item.CodeRegroupementFamille, article.CodeRegroupementFamille));
                // The most specific rule wins: descending order puts non-zero article codes before
                // wildcards, then family, then grouping. So an article-level rule beats a
                // family-level one.
                var remiseArticle = RemiseBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelle(database, this.Client.Code, this.Client.CodeCategorieProfessionnelle)
                    .Where(item => Correspond(item.CodeArticle, article.Code) && Correspond(item.CodeFamille, article.CodeFamille) && Correspond(item.CodeRegroupementFamille, article.CodeRegroupementFamille) && Correspond(item.CodeTarif, codeTarif) && EstEnCours(item.AnneeDebut, item.MoisDebut, item.JourDebut, item.AnneeFin, item.MoisFin, item.JourFin))
                    .OrderByDescending(item => item.CodeArticle).ThenByDescending(item => item.CodeFamille).ThenByDescending(item => item.CodeRegroupementFamille)
                    .FirstOrDefault();
                if (remiseArticle != null && !exceptionRemise)
                {
                    bool futur = EstAtteinte(remiseArticle.AnneeFutur, remiseArticle.MoisFutur, remiseArticle.JourFutur);
                    // The percentage is applied first and the fixed amount subtracted after. For
                    // example, 10.00 with 5% and 0.20 gives 10.00 − (0.50 + 0.20) = 9.30.
                    prix.PrixVenteHT -= prix.PrixVenteHT * (futur ? remiseArticle.PourcentageFutur : remiseArticle.PourcentageVigeur) / 100 + (futur ? remiseArticle.MontantFutur : remiseArticle.MontantVigueur);
                    remisee = true;
                }
            }

            // Remise en pourcentage donnée par l'appelant
            if (remise != 0)
            {
                // The caller's percentage applies after the client discount, so the two compound.
                // For example, 9.30 with 10% gives 8.37.
                prix.PrixVenteHT -= prix.PrixVenteHT * remise / 100;
                remisee = true;
            }

            // Remise quantitative (la première par Priorite dont le minimum est atteint, sinon la première offerte) : minimum en
            // UniteMinimum, cumulé avec le reste des lignes précédentes (cumuls) ou acquis (RemiseQuantitativeCumul) si
            // GratuiteCumulee "O"/"C" ; TypeMontant "G" : articles donnés, "P" : pourcentage, sinon montant ôté du HT
            if (this.Client != null && this.Client.ApplicationRemisesQte == "O")
            {
                // Rules are tried by ascending Priorite; the loop below keeps at most one of them.
                var remisesQuantitatives = RemiseQuantitativeBusinessModel.GetAllByCodeClientOrCodeCategorieProfessionnelleOrCodeTarif(database, this.Client.Code, this.Client.CodeCategorieProfessionnelle, codeTarif)
                    .Where(item => Correspond(item.CodeEntrepot, this.Client.CodeEntrepot) && Correspond(item.CodeArticle, article.Code) && Correspond(item.CodeFamille, article.CodeFamille) && Correspond(item.CodeRegroupementFamille, article.CodeRegroupementFamille) && Correspond(item.CodeFournisseur, article.CodeFournisseur) && Correspond(item.CodeRegroupementBoissons, article.CodeRegroupementBoissons) && EstEnCours(item.AnneeDebut, item.MoisDebut, item.JourDebut, item.AnneeFin, item.MoisFin, item.JourFin))
                    .OrderBy(item => item.Priorite)
                    .ToList();
                foreach (var remiseQuantitative in remisesQuantitatives)
                {
                    bool futur = EstAtteinte(remiseQuantitative.AnneeFutur, remiseQuantitative.MoisFutur, remiseQuantitative.JourFutur);
                    decimal quantiteMinimum = Nombre(futur ? remiseQuantitative.QuantiteMinimumFutur : remiseQuantitative.QuantiteMinimumVigueur);
                    string uniteMinimum = futur ? remiseQuantitative.UniteMinimumFutur : remiseQuantitative.UniteMinimumVigueur;
                    // The line's own quantity is expressed in the rule's minimum unit; an empty
                    // unit on either side leaves it unchanged.
                    decimal quantiteCum = Convertit(article, quantite, unite, uniteMinimum);
                    if (remiseQuantitative.GratuiteCumulee == "O" || remiseQuantitative.GratuiteCumulee == "C")
                    {
                        // The last matching cumul from earlier lines is used when present. Only
                        // when there is none are the client's stored cumul quantities for this
                        // rule summed from the database.
                        var cumul = cumuls?.LastOrDefault(item => item.CodeRemiseQuantitative == remiseQuantitative.Code);
                        quantiteCum += cumul != null ? cumul.Quantite : RemiseQuantitativeCumulBusinessModel.GetAllByCodeClient(database, this.Client.Code).Where(item => item.CodeRemiseQuantitative == remiseQuantitative.Code).Sum(item => item.Quantite);
                    }

                    // A rule is reached only with a positive quantity and a positive minimum.
                    // Unparsable minimum text gives 0 through Nombre, so such a rule never
                    // triggers.
                    bool atteint = quantite > 0 && quantiteMinimum > 0 && quantiteCum >= quantiteMinimum;
                    // The first rule is recorded even when not reached, so the offer can be shown.
                    // Later rules replace it only if they are reached, and the loop stops at the
                    // first reached rule.
                    if (prix.RemiseQuantitative != null && !atteint)
                        continue;

                    prix.RemiseQuantitative = remiseQuantitative;
                    prix.MiseEnAvantRemiseQuantitative = MiseEnAvantBusinessModel.GetByCodeEntrepotAndCodeCategorieProfessionnelleAndCodeTarifAndCodeClientAndTypeAndCode(database, this.Client.CodeEntrepot, this.Client.CodeCategorieProfessionnelle, codeTarif, this.Client.Code, "REMQTE", remiseQuantitative.Code);
                    prix.QuantiteCum = quantiteCum;
                    prix.QuantiteConso = 0;
                    // A promotion keeps TypePrix "P" even when a quantity discount is also
                    // recorded.
                    if (prix.TypePrix != "P")
                        prix.TypePrix = "Q";

                    if (atteint)
                    {
                        // GroupeVigueur/Futur "O" : une fois par minimum atteint, sinon une fois
                        decimal fois = (futur ? remiseQuantitative.GroupeFutur : remiseQuantitative.GroupeVigueur) == "O" ? Math.Floor(quantiteCum / quantiteMinimum) : 1;
                        string typeMontant = futur ? remiseQuantitative.TypeMontantFutur : remiseQuantitative.TypeMontantVigueur;
                        decimal montant = Nombre(futur ? remiseQuantitative.MontantFutur : remiseQuantitative.MontantVigueur);
                        prix.QuantiteConso = fois * quantiteMinimum;
                        if (typeMontant == "G")
                        {
                            // Article donné : choisi dans la liste (CommandeDonne, sinon le premier de la liste) si TypeArticleDonne "L",
                            // sinon CodeArticleDonne, sinon l'article ; QuantiteLimite moins QuantiteLimiteAcquise au plus
                            string uniteDonnee = futur ? remiseQuantitative.UniteDonneeFutur : remiseQuantitative.UniteDonneeVigueur;
                            decimal quantiteDonnee = fois * Nombre(futur ? remiseQuantitative.QuantiteDonneeFutur : remiseQuantitative.QuantiteDonneeVigueur);
                            // The gift is capped by what remains of the limit. For example, a
                            // limit of 10 with 8 acquired allows at most 2; a limit already used
                            // up gives 0 or less, and no line is added.
                            if (remiseQuantitative.QuantiteLimite > 0)
                                quantiteDonnee = Math.Min(quantiteDonnee, remiseQuantitative.QuantiteLimite - remiseQuantitative.QuantiteLimiteAcquise);

                            bool liste = (futur ? remiseQuantitative.TypeArticleDonneFutur : remiseQuantitative.TypeArticleDonneVigueur) == "L";
                            int codeArticleDonne = (int)Nombre(futur ? remiseQuantitative.CodeArticleDonneFutur : remiseQuantitative.CodeArticleDonneVigueur);
                            IArticle articleDonne = article;
                            // The order's chosen gift is used only when it refers to this rule and
                            // names an article. Otherwise the first list article in the given unit
                            // is used, and when none exists nothing is given.
                            if (liste)
                                articleDonne = commandeDonne != null && commandeDonne.CodeRemiseQuantitative == remiseQuantitative.Code && commandeDonne.CodeArticle != 0 ? ArticleBusinessModel.Get(database, commandeDonne.CodeArticle) : ArticleBusinessModel.GetAllByCodeListeArticle(database, remiseQuantitative.CodeListeArticle, uniteDonnee).FirstOrDefault();
                            else if (codeArticleDonne != 0)
                                articleDonne = ArticleBusinessModel.Get(database, codeArticleDonne);

                            if (articleDonne != null && quantiteDonnee > 0)
                            {
                                prix.LignesDonnees.Add(new ArticleDonne
                                {
                                    CodeArticle = articleDonne.Code,
                                    Unite = uniteDonnee,
                                    Conditionnement = Conditionnement(articleDonne, uniteDonnee),
                                    Quantite = quantiteDonnee,
                                    TypeDonne = "Q",
                                    CodeRemiseQuantitative = remiseQuantitative.Code,
                                    CodeListeArticle = liste ? remiseQuantitative.CodeListeArticle : 0,
                                    CodeJustificatifPrixZero = !string.IsNullOrEmpty(remiseQuantitative.CodeJustificatifPrixZero) ? remiseQuantitative.CodeJustificatifPrixZero : (this.Parametre != null ? this.Parametre.CodeJPZRemiseQuantitative : "")
                                });
                            }
                        }
                        else if (typeMontant == "P")
                        {
                            prix.PrixVenteHT -= prix.PrixVenteHT * montant / 100;
                            remisee = true;
                        }
                        else
                        {
                            prix.PrixVenteHT -= montant;
                            remisee = true;
                        }
                        break;
                    }
                }
            }

            // HT arrondi aux décimales du client
            if (this.Client != null && this.Client.NombreDecimales > 0)
                prix.PrixVenteHT = Math.Round(prix.PrixVenteHT, this.Client.NombreDecimales, MidpointRounding.AwayFromZero);

            // TTC is kept verbatim only for a TTC tariff without the droits-inclus adjustment and
            // without any discount. Market, special and promotion prices do not set remisee, so
            // their TTC is prixVente itself.
            prix.PrixVenteTTC = ttc && droitsInclus != "N" && !remisee ? prixVente : this.CalculeTTC(prix, prix.PrixVenteHT);

            return prix;
        }

        /// <summary>
        /// Builds a new CommandeEntity from the order with computed amounts. Line prices are per
        /// base unit and multiplied by Quantite × Conditionnement, with a Conditionnement of 0
        /// counted as 1. VAT rates fill up to five slots in order of first appearance.
        /// </summary>
        public ICommande ChiffreCommande(ICommande commande, IEnumerable<ICommandeLigne> lignes)
        {
            var result = new CommandeEntity(commande);
            decimal[] taux = new decimal[5];
            decimal[] marchandise = new decimal[5];
            decimal[] droitsExclus = new decimal[5];
            int nbTaux = 0;
            decimal vignette = 0;
            decimal consigne = 0;
            decimal nbCols = 0;
            bool vide = true;

            foreach (var ligne in lignes)
            {
                decimal cols = ligne.Quantite * (ligne.Conditionnement != 0 ? ligne.Conditionnement : 1);
                // An amount of 1 forces each line's rate into a slot even when the line's price is
                // zero.
                int index = this.IndexTaux(taux, ref nbTaux, ligne.TauxTva, 1);
                nbCols += cols;

                marchandise[index] += ligne.PrixVenteHT * cols;
                droitsExclus[index] += ligne.MontantDroitsExclus * cols;
                vignette += ligne.MontantVignetteSS * cols;
                consigne += ligne.MontantConsigne * cols;
                vide = false;
            }

            decimal[] ht = new decimal[5];
            for (int i = 0; i < 5; i++)
            {
                // Merchandise and droits are rounded to cents per rate before summing, so the
                // stored totals equal the sum of the per-rate amounts.
                marchandise[i] = Arrondi(marchandise[i]);
                droitsExclus[i] = Arrondi(droitsExclus[i]);
                ht[i] = marchandise[i] + droitsExclus[i];
            }

            result.MontantMarchandise1 = marchandise[0]; result.MontantMarchandise2 = marchandise[1]; result.MontantMarchandise3 = marchandise[2]; result.MontantMarchandise4 = marchandise[3]; result.MontantMarchandise5 = marchandise[4];
            result.MontantDroitsExclus1 = droitsExclus[0]; result.MontantDroitsExclus2 = droitsExclus[1]; result.MontantDroitsExclus3 = droitsExclus[2]; result.MontantDroitsExclus4 = droitsExclus[3]; result.MontantDroitsExclus5 = droitsExclus[4];
            result.MontantMarchandise = marchandise.Sum();
            result.MontantDroitsExclus = droitsExclus.Sum();
            result.MontantVignetteSS = Arrondi(vignette);
            result.MontantConsigne = Arrondi(consigne);

            // La vignette sécurité sociale prend le taux de TVA des paramètres
            ht[this.IndexTaux(taux, ref nbTaux, this.Parametre != null ? this.Parametre.TauxTVAVignetteSS : 0, result.MontantVignetteSS)] += result.MontantVignetteSS;

            // Fees are computed only when the order has at least one line.
            if (!vide)
            {
                var database = AppEnvironment.Instance.GetProfileDatabaseFile();

                // Frais de port du tarif : tranche QuantiteMinimum <= quantité < QuantiteMaximum, en colis (TypeFraisPort "C" :
                // unités de base / Parametre.NombreColsParColis), sinon en montant HT ; TVA Parametre.TauxTVAPort
                var tarif = TarifBusinessModel.Get(database, this.CodeTarif());
                var fraisPort = tarif != null && tarif.CodeFraisPort != 0 ? FraisPortBusinessModel.Get(database, tarif.CodeFraisPort) : null;
                if (fraisPort != null)
                {
                    // For type "C", the measure is a number of packs: for example, 120 base units
                    // with 12 per pack gives 10. Otherwise it is the HT sum, including the
                    // sticker, which is then matched against the current tranches.
                    decimal quantitePort = fraisPort.TypeFraisPort == "C" ? nbCols / (this.Parametre != null && this.Parametre.NombreColsParColis > 0 ? this.Parametre.NombreColsParColis : 1) : ht.Sum();
                    result.MontantFraisPort = Tranche(new decimal[,]
                    {
                        { fraisPort.QuantiteMinimumVigueur01, fraisPort.QuantiteMaximumVigueur01, fraisPort.MontantPortVigueur01 },
                        { fraisPort.QuantiteMinimumVigueur02, fraisPort.QuantiteMaximumVigueur02, fraisPort.MontantPortVigueur02 },
                        { fraisPort.QuantiteMinimumVigueur03, fraisPort.QuantiteMaximumVigueur03, fraisPort.MontantPortVigueur03 },
                        { fraisPort.QuantiteMinimumVigueur04, fraisPort.QuantiteMaximumVigueur04, fraisPort.MontantPortVigueur04 },
                        { fraisPort.QuantiteMinimumVigueur05, fraisPort.QuantiteMaximumVigueur05, fraisPort.MontantPortVigueur05 },
                        { fraisPort.QuantiteMinimumVigueur06, fraisPort.QuantiteMaximumVigueur06, fraisPort.MontantPortVigueur06 },
                        { fraisPort.QuantiteMinimumVigueur07, fraisPort.QuantiteMaximumVigueur07, fraisPort.MontantPortVigueur07 },
                        { fraisPort.QuantiteMinimumVigueur08, fraisPort.QuantiteMaximumVigueur08, fraisPort.MontantPortVigueur08 },
                        { fraisPort.QuantiteMinimumVigueur09, fraisPort.QuantiteMaximumVigueur09, fraisPort.MontantPortVigueur09 },
                        { fraisPort.QuantiteMinimumVigueur10, fraisPort.QuantiteMaximumVigueur10, fraisPort.MontantPortVigueur10 }
                    }, quantitePort, false);
                }

                // Frais de facturation du client : tranche MontantFactureDebut <= montant HT <= MontantFactureFin ; TVA Parametre.TauxTVAFacturation
                var fraisFacturation = this.Client != null && this.Client.CodeFraisFacturation != 0 ? FraisFacturationBusinessModel.Get(database, this.Client.CodeFraisFacturation) : null;
                if (fraisFacturation != null)
                {
                    // Invoicing fees use the HT before shipping is added, with the upper bound
                    // inclusive.
                    result.MontantFraisFacturation = Tranche(new decimal[,]
                    {
                        { fraisFacturation.MontantFactureDebut1, fraisFacturation.MontantFactureFin1, fraisFacturation.MontantFrais1 },
                        { fraisFacturation.MontantFactureDebut2, fraisFacturation.MontantFactureFin2, fraisFacturation.MontantFrais2 },
                        { fraisFacturation.MontantFactureDebut3, fraisFacturation.MontantFactureFin3, fraisFacturation.MontantFrais3 },
                        { fraisFacturation.MontantFactureDebut4, fraisFacturation.MontantFactureFin4, fraisFacturation.MontantFrais4 },
                        { fraisFacturation.MontantFactureDebut5, fraisFacturation.MontantFactureFin5, fraisFacturation.MontantFrais5 }
                    }, ht.Sum(), true);
                }

                // Each fee joins the slot of its parameter VAT rate. A rate that is not yet
                // present gets a slot only when the fee is non-zero.
                ht[this.IndexTaux(taux, ref nbTaux, this.Parametre != null ? this.Parametre.TauxTVAPort : 0, result.MontantFraisPort)] += result.MontantFraisPort;
                ht[this.IndexTaux(taux, ref nbTaux, this.Parametre != null ? this.Parametre.TauxTVAFacturation : 0, result.MontantFraisFacturation)] += result.MontantFraisFacturation;
            }

            this.Totalise(result, taux, ht);
            return result;
        }

        /// <summary>
        /// The client's tariff wins unless it is 0. Otherwise the user's tariff is used, and 0 when
        /// there is neither.
        /// </summary>
        private int CodeTarif()
        {
            return this.Client != null && this.Client.CodeTarif != 0 ? this.Client.CodeTarif : (this.Utilisateur != null ? this.Utilisateur.CodeTarif : 0);
        }

        /// <summary>
        /// Searches only the filled slots. An unknown rate is appended only for a non-zero amount;
        /// an unknown rate with a zero amount maps to slot 0, where it adds nothing. For example,
        /// with rates [20, 5.5], rate 10 with amount 3 takes slot 2.
        /// </summary>
        private int IndexTaux(decimal[] taux, ref int nbTaux, decimal tauxTva, decimal montant)
        {
            int index = Array.IndexOf(taux, tauxTva, 0, nbTaux);
            if (index < 0 && montant != 0)
            {
                index = nbTaux++;
                taux[index] = tauxTva;
            }
            return index < 0 ? 0 : index;
        }

        private void Totalise(CommandeEntity commande, decimal[] taux, decimal[] ht)
        {
            // VAT is rounded to cents per rate. For example, 83.33 HT at 20% gives 16.666, stored
            // as 16.67.
            decimal[] tva = new decimal[5];
            for (int i = 0; i < 5; i++)
                tva[i] = Arrondi(ht[i] * taux[i] / 100);

            commande.TauxTva1 = taux[0]; commande.TauxTva2 = taux[1]; commande.TauxTva3 = taux[2]; commande.TauxTva4 = taux[3]; commande.TauxTva5 = taux[4];
            commande.MontantHT1 = ht[0]; commande.MontantHT2 = ht[1]; commande.MontantHT3 = ht[2]; commande.MontantHT4 = ht[3]; commande.MontantHT5 = ht[4];
            commande.MontantTva1 = tva[0]; commande.MontantTva2 = tva[1]; commande.MontantTva3 = tva[2]; commande.MontantTva4 = tva[3]; commande.MontantTva5 = tva[4];
            commande.MontantTTC1 = ht[0] + tva[0]; commande.MontantTTC2 = ht[1] + tva[1]; commande.MontantTTC3 = ht[2] + tva[2]; commande.MontantTTC4 = ht[3] + tva[3]; commande.MontantTTC5 = ht[4] + tva[4];
            commande.MontantHT = ht[0] + ht[1] + ht[2] + ht[3] + ht[4];
            commande.MontantTva = tva[0] + tva[1] + tva[2] + tva[3] + tva[4];
            commande.MontantTTC = commande.MontantHT + commande.MontantTva;
            // The deposit is added after TTC, so it carries no VAT.
            commande.MontantTotal = commande.MontantTTC + commande.MontantConsigne;
        }

        // Montant de la première tranche { début, fin, montant } où tombe la valeur (la fin exclue, sauf si finComprise)
        private static decimal Tranche(decimal[,] tranches, decimal valeur, bool finComprise)
        {
            // For example, with rows {0,100,8} and {100,300,5}, the value 100 gives 5; with
            // finComprise it gives 8. A value that falls in no row gives 0.
            for (int i = 0; i < tranches.GetLength(0); i++)
            {
                if (valeur >= tranches[i, 0] && (valeur < tranches[i, 1] || (finComprise && valeur == tranches[i, 1])))
                    return tranches[i, 2];
            }
            return 0;
        }

        // Montant de la commande arrondi au centime
        private static decimal Arrondi(decimal montant)
        {
            // For example, 2.345 becomes 2.35.
            return Math.Round(montant, 2, MidpointRounding.AwayFromZero);
        }

        private decimal CalculeTTC(PrixArticle prix, decimal prixHT)
        {
            // For example, 9.50 HT with 0.50 droits exclus and no sticker at 20% VAT gives 12.00
            // after rounding.
            return this.ArrondiTTC((prixHT + prix.MontantDroitsExclus + prix.MontantVignetteSS) * (1 + prix.TauxTva / 100));
        }

        private decimal CalculeHT(PrixArticle prix, decimal prixTTC)
        {
            // No rounding is done here; HT rounding happens later, at the client's decimals.
            return prixTTC / (1 + prix.TauxTva / 100) - prix.MontantDroitsExclus - prix.MontantVignetteSS;
        }

        private decimal ArrondiTTC(decimal montant)
        {
            if (this.Parametre != null && this.Parametre.ArrondiTTC05 == "O")
                return Math.Round(montant * 20, MidpointRounding.AwayFromZero) / 20;

            return Math.Round(montant, this.Parametre != null ? this.Parametre.DecimalesArrondiTTC : 2, MidpointRounding.AwayFromZero);
        }

        // Nombre écrit dans un champ texte (0 si vide)
        private static decimal Nombre(string texte)
        {
            decimal nombre;
            // The invariant culture makes "1.5" parse the same way on every device locale. Empty
            // or unparsable text gives 0.
            return decimal.TryParse(texte, NumberStyles.Any, CultureInfo.InvariantCulture, out nombre) ? nombre : 0;
        }

        // Quantité d'une unité de l'article exprimée dans une autre (une unité vide : celle de la quantité)
        private static decimal Convertit(IArticle article, decimal quantite, string unite, string uniteCible)
        {
            if (string.IsNullOrEmpty(unite) || string.IsNullOrEmpty(uniteCible))
                return quantite;

            // For example, 2 cases of 12 converted to bottles with a pack size of 1 give 2 × 12 /
            // 1 = 24.
            return quantite * Conditionnement(article, unite) / Conditionnement(article, uniteCible);
        }

        // Nombre d'unités de base d'une unité de l'article
        private static int Conditionnement(IArticle article, string unite)
        {
            int conditionnement = 0;
            if (unite == article.UniteConso)
                conditionnement = article.CdtUniteConso;
            else if (unite == article.UniteVente)
                conditionnement = article.CdtUniteVente;
            else if (unite == article.UnitePalette)
                conditionnement = article.CdtUnitePalette;
            else if (unite == article.UniteDivers1)
                conditionnement = article.CdtUniteDivers1;
            else if (unite == article.UniteDivers2)
                conditionnement = article.CdtUniteDivers2;

            // An unknown unit, or a pack size of 0 or less, counts as 1, so the divisions using it
            // never divide by zero.
            return conditionnement > 0 ? conditionnement : 1;
        }

        // Prix de l'emballage (consigne) d'une unité de l'article
        private static decimal Emballage(IArticle article, string unite)
        {
            if (unite == article.UniteConso)
                return article.PrixEmballageUniteConso;
            if (unite == article.UniteVente)
                return article.PrixEmballageUniteVente;
            if (unite == article.UnitePalette)
                return article.PrixEmballageUnitePalette;
            if (unite == article.UniteDivers1)
                return article.PrixEmballageUniteDivers1;
            if (unite == article.UniteDivers2)
                return article.PrixEmballageUniteDivers2;

            // An unit the article does not define has no deposit.
            return 0;
        }

        // Vrai si le code de la règle est 0 (tous) ou celui de l'article
        private static bool Correspond(int codeRegle, int codeArticle)
        {
            return codeRegle == 0 || codeRegle == codeArticle;
        }

        // Vrai si aujourd'hui est entre le début et la fin (une date non renseignée ne limite pas)
        private static bool EstEnCours(int anneeDebut, int moisDebut, int jourDebut, int anneeFin, int moisFin, int jourFin)
        {
            // A month or day of 0 counts as 1, and the end date is inclusive. An anneeFin of 0
            // leaves the period open-ended.
            return (anneeDebut == 0 || EstAtteinte(anneeDebut, moisDebut, jourDebut)) && (anneeFin == 0 || new DateTime(anneeFin, Math.Max(moisFin, 1), Math.Max(jourFin, 1)) >= DateTime.Today);
        }

        // Vrai si la date (année, mois, jour) est renseignée et atteinte aujourd'hui
        private static bool EstAtteinte(int annee, int mois, int jour)
        {
            // A year of 0 means never reached, so a future price without a date is never used.
            return annee > 0 && new DateTime(annee, Math.Max(mois, 1), Math.Max(jour, 1)) <= DateTime.Today;
        }
    }
}
