/*
 * Fills the current profile's database with a fixed demonstration data set covering settings,
 * organisation, catalogue, clients and pricing. One method does all the work. It resolves the
 * database file once and then, table by table, calls the business model's DeleteAll and writes new
 * rows with InsertOrReplace or InsertOrReplaceAll. The rows are linked only by matching literal
 * codes typed here: client tariff 1 points at the single tariff row, and article family codes
 * point at the families. Those literals therefore have to change together. The calls run strictly
 * in sequence with no error handling, so an exception stops the method at that table, and the
 * tables handled before it are already rewritten.
 */
using System;
using System.Collections.Generic;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Model.Entities;

namespace CocktailApp.Commons
{
	public partial class AppEnvironment
	{
        /// <summary>
        /// Takes no input and returns nothing; its only effect is on the tables of the file
        /// returned by GetProfileDatabaseFile. Each of its sixteen sections pairs a DeleteAll with
        /// an insert on the same table, so a second run does not simply add to the first. No step
        /// reads back what an earlier step wrote, and nothing here checks that referenced codes
        /// exist, so the links between tables hold only because the literal codes below agree.
        /// </summary>
        public void GenerateDemoDatabase()
        {
            // Captured once in a local and passed to every call in all sixteen sections, so every
            // delete and insert in this run targets the same file.
            string filename = this.GetProfileDatabaseFile();

            // Parametre
            ParametreBusinessModel.DeleteAll(filename);
            
            // The single settings row, Code 1. Several of its values are keys into tables written
            // later. CodeTarifBase 1 matches the tariff row. CodeJPZPromotion "P" and
            // CodeJPZRemiseQuantitative "G" match the two zero-price justification codes. The VAT
            // pairs here (code "1" with rate 20) match the code and rate carried by the beer,
            // spirit and wine articles. Flags are one-letter strings ("O" or "N") rather than
            // booleans, so any flag added here has to follow the same convention.
            ParametreEntity parametre = new ParametreEntity()
            {
                Code = 1,
                AccisesDansPrixVente = "N",
                RegieDansPrixVente = "O",
                VinsDansPrixVente = "O",
                CodeTVAVignetteSS = "1",
                TauxTVAVignetteSS = 20,
                CodeTVAPort = "1",
                TauxTVAPort = 20,
                CodeTVAFacturation = "1",
                TauxTVAFacturation = 20,
                CodeTarifBase = 1,
                DroitsFacturesGratuites = "O",
                CodeJPZPromotion = "P",
                CodeJPZRemiseQuantitative = "G",
                ApplicationRemisePrixSpecialChangementTarif = "O",
                ApplicationTarifClientSiExceptionInexistant = "O",
                ApplicationPrixSpecialMajore = "O",
                DecimalesArrondiTTC = 2,
                ArrondiTTC05 = "N",
                NombreColsParColis = 6
            };
            // Single-row sections use InsertOrReplace with one entity, while list sections use
            // InsertOrReplaceAll; both take the same file path as their first argument.
            ParametreBusinessModel.InsertOrReplace(filename, parametre);

            // Societe
            SocieteBusinessModel.DeleteAll(filename);

            // One company row. Its CodeSociete "SE" is the same string that the warehouse row
            // carries below, and that is the only link between the two rows, so renaming it here
            // means renaming it there. Code 8369 is used as given; nothing else in this method
            // refers to it. Unused text fields are set to String.Empty and numeric identifiers to
            // 0 instead of being left unset, so every column receives an explicit value.
            SocieteEntity societe = new SocieteEntity()
            {
                Code = 8369,
                CodeSociete = "SE",
                Siege = "O",
                RaisonSociale = "SA",
                Nom = "OBLELIO INFORMATIQUE DEMO",
                Adresse1 = "1 RUE DE L'EXEMPLE",
                Adresse2 = String.Empty,
                CodePostal = "00000",
                Ville = "VILLE-DEMO",
                Telephone = "01 00 00 00 00",
                Telex = String.Empty,
                Fax = String.Empty,
                Interlocuteur = String.Empty,
                Capital = 0,
                Siren = 0,
                Siret = 0,
                Ape = String.Empty,
                RegistreCommerce = String.Empty,
                Commentaire = String.Empty,
                NumeroAssujetti = String.Empty,
                LogoFacture = String.Empty,
                LicenceAlcool = String.Empty,
                IdentifiantEuropeen = String.Empty,
                AbreviationPays = "FR",
                Url = "https://www.oblelio.example",
                UrlSiteMarchand = String.Empty,
                TelephonePortable = String.Empty,
                Email = "contact@oblelio.example"
            };
            // Written right after its own DeleteAll; no later section in this method reads the
            // company row back.
            SocieteBusinessModel.InsertOrReplace(filename, societe);

            // Entrepot
            EntrepotBusinessModel.DeleteAll(filename);

            // One warehouse, Code 1, which both demo clients reference through CodeEntrepot = 1.
            // It repeats the company's name and address fields as separate literals and ties back
            // to the company only through CodeSociete "SE". Changing the company's code without
            // changing this one breaks that match. It also has fields the company row lacks, such
            // as LicenceAccise and NumeroTva, both left empty.
            EntrepotEntity entrepot = new EntrepotEntity()
            {
                Code = 1,
                Siege = "O",
                RaisonSociale = "SA",
                Nom = "OBLELIO INFORMATIQUE DEMO",
                Adresse1 = "1 RUE DE L'EXEMPLE",
                Adresse2 = String.Empty,
                CodePostal = "00000",
                Ville = "VILLE-DEMO",
                Telephone = "01 00 00 00 00",
                Telex = String.Empty,
                Fax = String.Empty,
                Interlocuteur = String.Empty,
                Capital = 0,
                Siren = 0,
                Siret = 0,
                Ape = String.Empty,
                RegistreCommerce = String.Empty,
                Commentaire = String.Empty,
                CodeSociete = "SE",
                LicenceAlcool = String.Empty,
                LicenceAccise = String.Empty,
                NumeroTva = String.Empty,
                AbreviationPays = "FR",
                EmailResponsable = "contact@oblelio.example"
            };
            EntrepotBusinessModel.InsertOrReplace(filename, entrepot);

            // Themes
            ThemeBusinessModel.DeleteAll(filename);

            // Built through ThemeEntity's constructor from GetDefaultTheme(), so its fields come
            // from whatever the default theme holds at call time. The object initializer runs
            // after that constructor, so Code = 1 overrides any Code the copy brought along. That
            // keeps the stored theme on a fixed key whatever the default returns.
            ThemeEntity theme = new ThemeEntity(this.GetDefaultTheme())
            {
                Code = 1
            };
            // The theme is the only row in this method whose content is not fully spelled out
            // here, since all fields except Code come from GetDefaultTheme().
            ThemeBusinessModel.InsertOrReplace(filename, theme);

            // CategorieProfessionnelle
            CategorieProfessionnelleBusinessModel.DeleteAll(filename);

            // The only professional category, Code 1, referenced by both clients through
            // CodeCategorieProfessionnelle = 1. Its CodeFraisFacturation = 1 points at the single
            // invoicing-fee row written further down, giving the chain client → category 1 → fee
            // row 1. The clients' own CodeFraisFacturation field is 0.
            CategorieProfessionnelleEntity categorieProfessionnelle = new CategorieProfessionnelleEntity()
            {
                Code = 1,
                Libelle = "PARTICULIERS",
                CodeFraisFacturation = 1
            };
            CategorieProfessionnelleBusinessModel.InsertOrReplace(filename, categorieProfessionnelle);

            // Client
            ClientBusinessModel.DeleteAll(filename);

            // Clients are gathered into a list and written in one InsertOrReplaceAll call. The two
            // entries differ only in code, name, address, balance, distance and the weekday flags
            // with their times. All pricing, priority and representative fields are identical, so
            // a change meant for both clients has to be made in both initializers.
            List<ClientEntity> clients = new List<ClientEntity>();
            // First demo client. AppelLundi/HeureAppelLundi and VisiteJeudi/HeureVisiteJeudi are
            // set in pairs, with times as "HH:mm" text. The other weekday flags and times are not
            // assigned and keep the entity's defaults. CodeTarif 1, CodeEntrepot 1 and
            // CodeCategorieProfessionnelle 1 must match rows created in this method. CodeMarche,
            // CodeClientPrixSpecial, CodeTelevendeuse and CodeOrigine are 0 with empty companion
            // texts. HtTtc "H" agrees with the tariff's TarifHtTtc "H", and NombreDecimales 3
            // agrees with the three-decimal prices in the tariff rows.
            clients.Add(new ClientEntity()
            {
                Code = 1,
                Nom = "DUPONT MICHEL",
                Enseigne = string.Empty,
                Adresse1 = "18 RUE DE L'ETANG",
                Adresse2 = string.Empty,
                CodePostal = "78100",
                Ville = "ST-GERMAIN-EN-LAYE",
                CodeEntrepot = 1,
                CodeTarif = 1,
                Solde = 256.80m,
                AppelLundi = true,
                HeureAppelLundi = "14:00",
                VisiteJeudi = true,
                HeureVisiteJeudi = "10:30",
                CodeCategorieProfessionnelle = 1,
                CodeMarche = 0,
                HtTtc = "H",
                NombreDecimales = 3,
                PrioritePrixSpeciaux = 0,
                ApplicationPrixSpeciaux = "O",
                PrioriteMarches = 0,
                PrioriteRemises = 0,
                ApplicationRemises = "O",
                PrioritePromotions = 0,
                ApplicationPromotions = "O",
                PrioriteRemisesQte = 0,
                ApplicationRemisesQte = "O",
                PrioriteLotsPromos = 0,
                CodeClientPrixSpecial = 0,
                DistanceKm = 384,
                CodeFraisFacturation = 0,
                CodeRepresentant = 1,
                NomRepresentant = "JOHN SMITH",
                MailRepresentant = "john@smith.example",
                TelephoneRepresentant = "06 00 00 00 00",
                CodeTelevendeuse = 0,
                NomTelevendeuse = string.Empty,
                MailTelevendeuse = string.Empty,
                TelephoneTelevendeuse = string.Empty,
                CodeOrigine = 0,
                LibelleOrigine = string.Empty,
                MailOrigine = string.Empty,
                TelephoneOrigine = string.Empty,
                RemiseFacture = 0,
                RemiseFactureAnnee = 0,
                RemiseFactureMois = 0,
                RemiseFactureJour = 0,
                RemiseChiffreAffaireHD = 0,
                RemiseChiffreAffaireHDComplementaire = 0
    });
            // Second client, same shape as the first but with its call flag on Tuesday and its
            // visit flag on Friday, plus its own balance (408.16) and distance (292). The
            // representative's name, mail and phone are repeated as literal values rather than
            // looked up by CodeRepresentant, so editing the representative means editing both
            // client entries.
            clients.Add(new ClientEntity()
            {
                Code = 2,
                Nom = "DUPOND ANDRE",
                Enseigne = string.Empty,
                Adresse1 = "22 RUE DE LA MARNE",
                Adresse2 = string.Empty,
                CodePostal = "51000",
                Ville = "CHALON-EN-CHAMPAGNE",
                CodeEntrepot = 1,
                CodeTarif = 1,
                Solde = 408.16m,
                AppelMardi = true,
                HeureAppelMardi = "11:45",
                VisiteVendredi = true,
                HeureVisiteVendredi = "16:15",
                CodeCategorieProfessionnelle = 1,
                CodeMarche = 0,
                HtTtc = "H",
                NombreDecimales = 3,
                PrioritePrixSpeciaux = 0,
                ApplicationPrixSpeciaux = "O",
                PrioriteMarches = 0,
                PrioriteRemises = 0,
                ApplicationRemises = "O",
                PrioritePromotions = 0,
                ApplicationPromotions = "O",
                PrioriteRemisesQte = 0,
                ApplicationRemisesQte = "O",
                PrioriteLotsPromos = 0,
                CodeClientPrixSpecial = 0,
                DistanceKm = 292,
                CodeFraisFacturation = 0,
                CodeRepresentant = 1,
                NomRepresentant = "JOHN SMITH",
                MailRepresentant = "john@smith.example",
                TelephoneRepresentant = "06 00 00 00 00",
                CodeTelevendeuse = 0,
                NomTelevendeuse = string.Empty,
                MailTelevendeuse = string.Empty,
                TelephoneTelevendeuse = string.Empty,
                CodeOrigine = 0,
                LibelleOrigine = string.Empty,
                MailOrigine = string.Empty,
                TelephoneOrigine = string.Empty,
                RemiseFacture = 0,
                RemiseFactureAnnee = 0,
                RemiseFactureMois = 0,
                RemiseFactureJour = 0,
                RemiseChiffreAffaireHD = 0,
                RemiseChiffreAffaireHDComplementaire = 0
            });

            // Codes 1 and 2 are distinct in this list; the favourites written later refer only to
            // client Code 1.
            ClientBusinessModel.InsertOrReplaceAll(filename, clients);

            // RegroupementFamille
            RegroupementFamilleBusinessModel.DeleteAll(filename);

            // Five top-level product groupings, Codes 1 to 5. Every family below names one of them
            // through CodeRgptFamille. Every article repeats the same grouping in
            // CodeRegroupementFamille, so an article's grouping must agree with its family's
            // grouping; nothing derives one from the other.
            List<RegroupementFamilleEntity> regroupementFamilies = new List<RegroupementFamilleEntity>();
            // Grouping 1 is shared by keg beers (family 101) and bottled beers (family 102).
            regroupementFamilies.Add(new RegroupementFamilleEntity()
            {
                Code = 1,
                Libelle = "BIERE"
            });
            regroupementFamilies.Add(new RegroupementFamilleEntity()
            {
                Code = 2,
                Libelle = "ALCOOL"
            });
            regroupementFamilies.Add(new RegroupementFamilleEntity()
            {
                Code = 3,
                Libelle = "SOFT"
            });
            regroupementFamilies.Add(new RegroupementFamilleEntity()
            {
                Code = 4,
                Libelle = "EAU"
            });
            regroupementFamilies.Add(new RegroupementFamilleEntity()
            {
                Code = 5,
                Libelle = "VIN"
            });

            // Groupings are written before the families and articles that point at them; this
            // order mirrors the references but nothing here depends on it.
            RegroupementFamilleBusinessModel.InsertOrReplaceAll(filename, regroupementFamilies);

            // Famille
            FamilleBusinessModel.DeleteAll(filename);

            // Twelve families, with codes following grouping × 100 + index: family 203 is the
            // third in grouping 2, and family 401 is the first in grouping 4. The article codes
            // below extend the same scheme with three more digits, family × 1000 + index, so
            // 203002 is the second article of family 203. These codes are typed literals, not
            // computed, so a new family or article must keep its code and its parent codes in step
            // by hand.
            List<FamilleEntity> families = new List<FamilleEntity>();
            // Family 101 holds the three kegs, which are the only articles measured in the "F"
            // unit.
            families.Add(new FamilleEntity()
            {
                Code = 101,
                Libelle = "BIERE EN FUT",
                CodeRgptFamille = 1
            });
            families.Add(new FamilleEntity()
            {
                Code = 102,
                Libelle = "BIERE EN BOUTEILLE",
                CodeRgptFamille = 1
            });
            // Families 201 to 203 hold the spirits. Their articles are the only ones with
            // TypeRegie "A" and non-zero MontantDroitsInclus and MontantVignetteSS.
            families.Add(new FamilleEntity()
            {
                Code = 201,
                Libelle = "ANISE",
                CodeRgptFamille = 2
            });
            families.Add(new FamilleEntity()
            {
                Code = 202,
                Libelle = "RHUM",
                CodeRgptFamille = 2
            });
            families.Add(new FamilleEntity()
            {
                Code = 203,
                Libelle = "WHISKY",
                CodeRgptFamille = 2
            });
            families.Add(new FamilleEntity()
            {
                Code = 301,
                Libelle = "SODA",
                CodeRgptFamille = 3
            });
            families.Add(new FamilleEntity()
            {
                Code = 302,
                Libelle = "JUS DE FRUITS",
                CodeRgptFamille = 3
            });
            families.Add(new FamilleEntity()
            {
                Code = 401,
                Libelle = "EAU PLATE",
                CodeRgptFamille = 4
            });
            families.Add(new FamilleEntity()
            {
                Code = 402,
                Libelle = "EAU PETILLANTE",
                CodeRgptFamille = 4
            });
            families.Add(new FamilleEntity()
            {
                Code = 501,
                Libelle = "VIN DE BOURGOGNE",
                CodeRgptFamille = 5
            });
            families.Add(new FamilleEntity()
            {
                Code = 502,
                Libelle = "VIN D'ALSACE",
                CodeRgptFamille = 5
            });
            families.Add(new FamilleEntity()
            {
                Code = 503,
                Libelle = "VIN DU JURA",
                CodeRgptFamille = 5
            });

            // Families are written in one batch; the articles that name them by CodeFamille are
            // written later in the same run.
            FamilleBusinessModel.InsertOrReplaceAll(filename, families);

            // Unite
            UniteArticleBusinessModel.DeleteAll(filename);

            // Four unit rows. Their single-letter CodeUniteArticle values ("U", "K", "C", "F") are
            // the letters the articles use in UniteConso and UniteVente and the favourites use in
            // Unite. Ordre runs 1 to 4 in list order. Type and CalculPrepa are stored as given.
            List<UniteArticleEntity> unites = new List<UniteArticleEntity>();
            // Unit "U" is the consumption unit of every non-keg article, each time with
            // CdtUniteConso 1, and it is also the unit of all three favourites.
            unites.Add(new UniteArticleEntity()
            {
                Code = 1,
                CodeUniteArticle = "U",
                Libelle = "UNITE(S)/COL(S)",
                LibelleCourt = "UNIT",
                Ordre = 1,
                Type = 0,
                CalculPrepa = "O"
            });

            // Carton unit "K" is the sales unit of the spirits, with 6 per carton, and of the
            // canned colas, with 24 per carton.
            unites.Add(new UniteArticleEntity()
            {
                Code = 2,
                CodeUniteArticle = "K",
                Libelle = "CARTON(S)",
                LibelleCourt = "CART",
                Ordre = 2,
                Type = 40,
                CalculPrepa = "O"
            });
            // Case unit "C" is the sales unit of the bottled beers (24 per case) and of the
            // juices, waters and wines (6 per case).
            unites.Add(new UniteArticleEntity()
            {
                Code = 3,
                CodeUniteArticle = "C",
                Libelle = "CAISSE(S)",
                LibelleCourt = "CAIS",
                Ordre = 3,
                Type = 20,
                CalculPrepa = "O"
            });
            // Unit "F" is used only by the kegs, which name it as both consumption and sales unit
            // with the same count of 30 on each side.
            unites.Add(new UniteArticleEntity()
            {
                Code = 4,
                CodeUniteArticle = "F",
                Libelle = "FUT(S)",
                LibelleCourt = "FUT",
                Ordre = 4,
                Type = 30,
                CalculPrepa = "O"
            });

            // All four units are written before the articles that name them by letter.
            UniteArticleBusinessModel.InsertOrReplaceAll(filename, unites);

            // Article
            ArticleBusinessModel.DeleteAll(filename);

            // Thirty-one articles, each built as a full literal initializer with the same set of
            // properties assigned, including the Divers1 and Divers2 unit slots, which are set to
            // empty strings and zeros. Each article carries unit levels side by side: consumption,
            // sales, pallet and two extra slots. Each level has a unit letter, a Cdt count, a
            // packaging price and a count per pallet. A tariff row later gives each of these
            // articles a price under tariff 1.
            List<ArticleEntity> articles = new List<ArticleEntity>();
            // Keg of blonde beer. Consumption and sales unit are both "F" with Cdt 30 and
            // PrixEmballage 30, four kegs per pallet, and no pallet unit. Contenance is 1 here,
            // while for the bottled articles it equals the designation's size in litres.
            // VolumeAlcool 5.2 repeats the degree in DesignationComplementaire. Its duty sits in
            // MontantDroitsExclus (0.3858) with TypeRegie "D", a pattern shared by the three kegs
            // and the three bottled beers.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 101,
                Code = 101001,
                Designation = "FUT BIERE BLONDE",
                DesignationComplementaire = "5.2°",
                UniteConso = "F",
                CdtUniteConso = 30,
                NombreEmballagePaletteUniteConso = 4,
                PrixEmballageUniteConso = 30,
                UniteVente = "F",
                CdtUniteVente = 30,
                PrixEmballageUniteVente = 30,
                NombreEmballagePaletteUniteVente = 4,
                UnitePalette = string.Empty,
                CdtUnitePalette = 0,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 1,
                VolumeAlcool = 5.2m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.3858m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Brown-beer keg, identical to the blonde one apart from code, texts, VolumeAlcool 6.7
            // and MontantDroitsExclus 0.4971. Dividing that amount by the degree gives about
            // 0.0742 per degree (0.4971 / 6.7 ≈ 0.0742), the same ratio as the blonde keg (0.3858
            // / 5.2 ≈ 0.0742), so the keg duty in this data is proportional to strength.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 101,
                Code = 101002,
                Designation = "FUT BIERE BRUNE",
                DesignationComplementaire = "6.7°",
                UniteConso = "F",
                CdtUniteConso = 30,
                NombreEmballagePaletteUniteConso = 4,
                PrixEmballageUniteConso = 30,
                UniteVente = "F",
                CdtUniteVente = 30,
                PrixEmballageUniteVente = 30,
                NombreEmballagePaletteUniteVente = 4,
                UnitePalette = string.Empty,
                CdtUnitePalette = 0,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 1,
                VolumeAlcool = 6.7m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.4971m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Third keg, which keeps the same per-degree duty: 0.4823 / 6.5 ≈ 0.0742.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 101,
                Code = 101003,
                Designation = "FUT BIERE AMBREE",
                DesignationComplementaire = "6.5°",
                UniteConso = "F",
                CdtUniteConso = 30,
                NombreEmballagePaletteUniteConso = 4,
                PrixEmballageUniteConso = 30,
                UniteVente = "F",
                CdtUniteVente = 30,
                PrixEmballageUniteVente = 30,
                NombreEmballagePaletteUniteVente = 4,
                UnitePalette = string.Empty,
                CdtUnitePalette = 0,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 1,
                VolumeAlcool = 6.5m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.4823m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Bottled blonde beer. Its pack counts agree across levels: 24 bottles per sales case
            // × 50 cases per pallet = 1200, which is both CdtUnitePalette and
            // NombreEmballagePaletteUniteConso. Packaging prices are set on all three levels: 0.10
            // per bottle, 4.50 per case and 255 per pallet. The duty 0.1273 is the matching keg's
            // 0.3858 scaled by Contenance: 0.3858 × 0.33 ≈ 0.1273.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 102,
                Code = 102001,
                Designation = "BIERE BLONDE VC",
                DesignationComplementaire = "5.2°",
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 1200,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 24,
                PrixEmballageUniteVente = 4.50m,
                NombreEmballagePaletteUniteVente = 50,
                UnitePalette = "P",
                CdtUnitePalette = 1200,
                PrixEmballageUnitePalette = 255,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.33m,
                VolumeAlcool = 5.2m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.1273m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Brown bottled beer with the same pack structure; its duty works out at 0.1641 / 6.7
            // ≈ 0.0245 per degree, the same as the blonde bottle's 0.1273 / 5.2 ≈ 0.0245.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 102,
                Code = 102002,
                Designation = "BIERE BRUNE VC",
                DesignationComplementaire = "6.7°",
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 1200,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 24,
                PrixEmballageUniteVente = 4.50m,
                NombreEmballagePaletteUniteVente = 50,
                UnitePalette = "P",
                CdtUnitePalette = 1200,
                PrixEmballageUnitePalette = 255,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.33m,
                VolumeAlcool = 6.7m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.1641m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Amber bottled beer, 0.1592 / 6.5 ≈ 0.0245 per degree, closing family 102 with three
            // articles at Contenance 0.33.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 1,
                CodeFamille = 102,
                Code = 102003,
                Designation = "BIERE AMBREE VC",
                DesignationComplementaire = "6.5°",
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 1200,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 24,
                PrixEmballageUniteVente = 4.50m,
                NombreEmballagePaletteUniteVente = 50,
                UnitePalette = "P",
                CdtUnitePalette = 1200,
                PrixEmballageUnitePalette = 255,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.33m,
                VolumeAlcool = 6.5m,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.1592m,
                MontantVignetteSS = 0,
                TypeRegie = "D",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // First spirit and the first article with TypeRegie "A". Its amounts sit in
            // MontantDroitsInclus (7.8347) and MontantVignetteSS (2.5156) with MontantDroitsExclus
            // 0, the reverse of the beers. It is sold by carton "K" of 6 with 40 cartons per
            // pallet, so 6 × 40 = 240 matches CdtUnitePalette and
            // NombreEmballagePaletteUniteConso. All its packaging prices are 0.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 2,
                CodeFamille = 201,
                Code = 201001,
                Designation = "PASTIS 45° 1L",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 1,
                VolumeAlcool = 45,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 7.8347m,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 2.5156m,
                TypeRegie = "A",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Same as the 1 L pastis except Contenance 0.70, and both amounts are the 1 L ones
            // scaled by volume: 7.8347 × 0.70 ≈ 5.4843 and 2.5156 × 0.70 ≈ 1.7609.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 2,
                CodeFamille = 201,
                Code = 201002,
                Designation = "PASTIS 45° 70CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.70m,
                VolumeAlcool = 45,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 5.4843m,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 1.7609m,
                TypeRegie = "A",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });            

            // Rum in family 202. Its MontantVignetteSS follows the same per-litre-per-degree
            // factor as the pastis (2.5156 / (1 × 45) ≈ 0.0559) applied to this entry's values:
            // 0.70 × 50 × 0.0559 ≈ 1.9566.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 2,
                CodeFamille = 202,
                Code = 202001,
                Designation = "RHUM BLANC 45° 70CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.70m,
                VolumeAlcool = 50,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 3.0485m,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 1.9566m,
                TypeRegie = "A",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // 4.8749 / (0.70 × 40) ≈ 0.1741 per litre-degree, the same as the pastis's 7.8347 / (1
            // × 45) ≈ 0.1741. The vignette follows the 0.0559 factor: 0.70 × 40 × 0.0559 ≈ 1.5653.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 2,
                CodeFamille = 203,
                Code = 203001,
                Designation = "WHISKY ECOSSE 40° 70CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.70m,
                VolumeAlcool = 40,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 4.8749m,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 1.5653m,
                TypeRegie = "A",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // Second whisky, with every amount identical to the first. Both share volume, strength
            // and pack layout, so only the code and designation tell them apart.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 2,
                CodeFamille = 203,
                Code = 203002,
                Designation = "WHISKY IRLANDE 40° 70CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.70m,
                VolumeAlcool = 40,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 4.8749m,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 1.5653m,
                TypeRegie = "A",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // First article on the second VAT pair, CodeTva "2" with TauxTva 5.5. That pair is
            // used by every soft drink and water, while beers, spirits and wines stay on "1" and
            // 20. Colas sell by carton of 24 cans with 50 cartons per pallet (24 × 50 = 1200).
            // They carry TypeRegie "B" with a small MontantDroitsExclus of 0.0249, and only the
            // pallet level has a packaging price (30).
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 301,
                Code = 301001,
                Designation = "COLA 33CL/24 CANETTE",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 1200,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 24,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 50,
                UnitePalette = "P",
                CdtUnitePalette = 1200,
                PrixEmballageUnitePalette = 30,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 0.33m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.0249m,
                MontantVignetteSS = 0,
                TypeRegie = "B",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Light cola, a copy of the previous entry apart from its code and designation,
            // including the same duty amount.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 301,
                Code = 301002,
                Designation = "COLA LIGHT 33CL/24 CANETTE",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 1200,
                PrixEmballageUniteConso = 0,
                UniteVente = "K",
                CdtUniteVente = 24,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 50,
                UnitePalette = "P",
                CdtUnitePalette = 1200,
                PrixEmballageUnitePalette = 30,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 0.33m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0.0249m,
                MontantVignetteSS = 0,
                TypeRegie = "B",
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Juices and waters share one template: case "C" of 6 at 1.8, 40 cases per pallet (6 ×
            // 40 = 240), 0.10 per bottle and 102 per pallet, with empty TypeRegie and all three
            // duty amounts at 0. Only code, family, designation and Contenance vary across these
            // eleven entries, so a template change has to be repeated in each of them.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 302,
                Code = 302001,
                Designation = "JUS ORANGE 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            }); 
            
            // Apple juice, identical to orange juice apart from code and designation.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 302,
                Code = 302002,
                Designation = "JUS POMME 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // Pineapple juice, again only code and designation differ from the other juices.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 302,
                Code = 302003,
                Designation = "JUS ANANAS 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Carrot juice, same template.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 302,
                Code = 302004,
                Designation = "JUS CAROTTE 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // Cherry juice, fifth and last article of family 302; its tariff row is Code 18.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 3,
                CodeFamille = 302,
                Code = 302005,
                Designation = "JUS CERISE 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Still water in family 401 under grouping 4, otherwise the juice template. Contenance
            // carries the size from the designation in litres: 1, 1.5 and 0.50 for the three still
            // waters, while pack counts and packaging prices stay the same whatever the bottle
            // size.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 401,
                Code = 401001,
                Designation = "EAU PLATE 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // 1.5 L still water: only Contenance (1.5) and the designation differ from the 1 L
            // bottle.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 401,
                Code = 401002,
                Designation = "EAU PLATE 1.5L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1.5m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // 50 cl still water, with Contenance 0.50 and the same case of 6 as the larger
            // bottles.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 401,
                Code = 401003,
                Designation = "EAU PLATE 50CL VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 0.50m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // Sparkling waters in family 402 mirror the three still waters size for size.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 402,
                Code = 402001,
                Designation = "EAU PETILLANTE 1L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            }); 
            
            // 1.5 L sparkling water, Contenance 1.5.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 402,
                Code = 402002,
                Designation = "EAU PETILLANTE 1.5L VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 1.5m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // 50 cl sparkling water, Contenance 0.50, last of the water articles.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 4,
                CodeFamille = 402,
                Code = 402003,
                Designation = "EAU PETILLANTE 50CL VC",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0.10m,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 1.8m,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = "P",
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 102,
                NombreEmballagePaletteUnitePalette = 1,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "2",
                TauxTva = 5.5m,
                Contenance = 0.50m,
                VolumeAlcool = 0,
                CodeCouleur = 0,
                LibelleCouleur = string.Empty,
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 0,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Wines differ from the other bottles. They have no packaging prices, a blank
            // UnitePalette and NombreEmballagePaletteUnitePalette 0 while CdtUnitePalette stays
            // 240, and no duty amounts or TypeRegie. They are the only articles with a non-zero
            // CodeCouleur, a LibelleCouleur and a non-zero AnneeMillesime.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 501,
                Code = 501001,
                Designation = "BOURGOGNE ALIGOTE 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 12,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2015,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // CodeCouleur 2 goes with LibelleCouleur "ROUGE" and 1 with "BLANC". The pair is
            // written separately on every wine rather than looked up, so a code and its label have
            // to be changed together.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 501,
                Code = 501002,
                Designation = "BOURGOGNE MACON 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 12,
                CodeCouleur = 2,
                LibelleCouleur = "ROUGE",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2014,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // Third Burgundy wine, white again (CodeCouleur 1), closing family 501.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 501,
                Code = 501003,
                Designation = "BOURGOGNE CHARDONNAY 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 12,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2016,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // First wine of family 502, with VolumeAlcool 14 against 12 for most other wines.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 502,
                Code = 502001,
                Designation = "ALSACE GEWURZ. 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 14,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2016,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });  
            
            // White wine of family 502 at 12, same pack layout as the other wines.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 502,
                Code = 502002,
                Designation = "ALSACE PINOT BLANC 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 12,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2017,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Third wine of family 502, a copy of the pattern with its own code and vintage year.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 502,
                Code = 502003,
                Designation = "ALSACE PINOT GRIS 75CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.75m,
                VolumeAlcool = 12,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2016,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // Only 50 cl wine (Contenance 0.5) and the strongest at VolumeAlcool 16. It is the
            // last article added and the only one in family 503.
            articles.Add(new ArticleEntity()
            {
                CodeRegroupementFamille = 5,
                CodeFamille = 503,
                Code = 503001,
                Designation = "JURA VIN JAUNE 50CL",
                DesignationComplementaire = string.Empty,
                UniteConso = "U",
                CdtUniteConso = 1,
                NombreEmballagePaletteUniteConso = 240,
                PrixEmballageUniteConso = 0,
                UniteVente = "C",
                CdtUniteVente = 6,
                PrixEmballageUniteVente = 0,
                NombreEmballagePaletteUniteVente = 40,
                UnitePalette = string.Empty,
                CdtUnitePalette = 240,
                PrixEmballageUnitePalette = 0,
                NombreEmballagePaletteUnitePalette = 0,
                UniteDivers1 = string.Empty,
                CdtUniteDivers1 = 0,
                PrixEmballageUniteDivers1 = 0,
                NombreEmballagePaletteUniteDivers1 = 0,
                UniteDivers2 = string.Empty,
                CdtUniteDivers2 = 0,
                PrixEmballageUniteDivers2 = 0,
                NombreEmballagePaletteUniteDivers2 = 0,
                CodeTva = "1",
                TauxTva = 20,
                Contenance = 0.5m,
                VolumeAlcool = 16,
                CodeCouleur = 1,
                LibelleCouleur = "BLANC",
                LibelleNatureAppellation = string.Empty,
                LibelleCategorie = string.Empty,
                LibelleOrigine = string.Empty,
                IdPlateforme = 0,
                Statut = string.Empty,
                MontantDroitsInclus = 0,
                MontantDroitsExclus = 0,
                MontantVignetteSS = 0,
                TypeRegie = string.Empty,
                AnneeMillesime = 2013,
                CodeRegroupementBoissons = 0,
                CodeFournisseur = 0
            });

            // All thirty-one articles are written in one call; the favourites and tariff rows that
            // follow refer to them by Code.
            ArticleBusinessModel.InsertOrReplaceAll(filename, articles);

            // Favoris
            ArticleFavoriBusinessModel.DeleteAll(filename);

            // Three favourites, all for client 1 with TypeFavori "C" and a quantity of 1 in unit
            // "U", pointing at a bottled beer, the 1 L pastis and a cola. DateDerniereCommande is
            // text in year-month-day form rather than a DateTime, so comparing these values as
            // text orders them by date only as long as that layout is kept.
            List<ArticleFavoriEntity> articleFavoris = new List<ArticleFavoriEntity>();
            articleFavoris.Add(new ArticleFavoriEntity()
            {
                Code = 1,
                CodeClient = 1,
                TypeFavori = "C",
                CodeArticle = 102001,
                Quantite = 1,
                Unite = "U",
                DateDerniereCommande = "2018-11-07"
            });
            // Favourite Code 2 points at article 201001, which is sold by carton "K" while the
            // favourite records unit "U".
            articleFavoris.Add(new ArticleFavoriEntity()
            {
                Code = 2,
                CodeClient = 1,
                TypeFavori = "C",
                CodeArticle = 201001,
                Quantite = 1,
                Unite = "U",
                DateDerniereCommande = "2018-11-07"
            });
            // Favourite Code 3 points at the 301001 cola; Codes 1 to 3 are distinct so each
            // favourite is its own row.
            articleFavoris.Add(new ArticleFavoriEntity()
            {
                Code = 3,
                CodeClient = 1,
                TypeFavori = "C",
                CodeArticle = 301001,
                Quantite = 1,
                Unite = "U",
                DateDerniereCommande = "2018-11-07"
            });

            // Written after the articles and clients it refers to, with no check that CodeClient
            // or CodeArticle exist.
            ArticleFavoriBusinessModel.InsertOrReplaceAll(filename, articleFavoris);

            // JPZ

            JustificatifPrixZeroBusinessModel.DeleteAll(filename);

            // Two zero-price justification rows. Their CodeJustificatifPrixZero values "P" and "G"
            // are the ones the settings row names for promotions and quantity discounts. Libelle
            // is what distinguishes them; the flag fields hold the same values in both.
            List<JustificatifPrixZeroEntity> justifs = new List<JustificatifPrixZeroEntity>();

            // The initializer ends with a trailing comma after DemandeMotdePasse, which C# accepts
            // in object initializers.
            justifs.Add(new JustificatifPrixZeroEntity
            {
                Code = 1,
                CodeJustificatifPrixZero = "P",
                Libelle = "PROMOTION",
                MiseAJourStock = "O",
                MiseAJourStat = "O",
                ImpacteMarge = "N",
                ImpacteDroits = "N",
                ImpacteVignetteSS = "N",
                ImpacteConsigne = "N",
                ImpacteRemise = "N",
                Personnalisable = "N",
                AutoriseNomade = "N",
                DemandeMotdePasse = "N",
            });

            // Second justification, with the same flags as the first; only Code,
            // CodeJustificatifPrixZero and Libelle change.
            justifs.Add(new JustificatifPrixZeroEntity
            {
                Code = 2,
                CodeJustificatifPrixZero = "G",
                Libelle = "REMISE QUANTITATIVE",
                MiseAJourStock = "O",
                MiseAJourStat = "O",
                ImpacteMarge = "N",
                ImpacteDroits = "N",
                ImpacteVignetteSS = "N",
                ImpacteConsigne = "N",
                ImpacteRemise = "N",
                Personnalisable = "N",
                AutoriseNomade = "N",
                DemandeMotdePasse = "N"
            });

            // Both justifications go in one InsertOrReplaceAll call after their table is cleared.
            JustificatifPrixZeroBusinessModel.InsertOrReplaceAll(filename, justifs);

            // Tranches de frais de port

            FraisPortBusinessModel.DeleteAll(filename);

            // A single shipping-fee schedule, Code 1, referenced by the tariff's CodeFraisPort.
            // Its three tranches are quantity bands of 0–15, 15–30 and 30–9999999, charging 5, 10
            // and 20. Each upper bound equals the next lower bound, so a quantity of exactly 15 or
            // 30 meets two bands, and the comparison used when reading them decides which amount
            // applies. For example, 20 units fall only in the second band and cost 10.
            FraisPortEntity fraisPort = new FraisPortEntity
            {
                Code = 1,
                Libelle = "FRAIS PORT PART.",
                TypeFraisPort = "C",
                QuantiteMinimumVigueur01 = 0,
                QuantiteMaximumVigueur01 = 15,
                MontantPortVigueur01 = 5,
                QuantiteMinimumVigueur02 = 15,
                QuantiteMaximumVigueur02 = 30,
                MontantPortVigueur02 = 10,
                QuantiteMinimumVigueur03 = 30,
                QuantiteMaximumVigueur03 = 9999999,
                MontantPortVigueur03 = 20
            };

            // The shipping schedule is written before the tariff that points at it through
            // CodeFraisPort 1.
            FraisPortBusinessModel.InsertOrReplace(filename, fraisPort);

            // Tranches de frais de facturation

            FraisFacturationBusinessModel.DeleteAll(filename);

            // Invoice-fee bands for category 1: 0–29.999 costs 4.5, 30–49.999 costs 3, 50–99.999
            // costs 2, 100–199.999 costs 1, and 200 upward costs 0. Unlike the shipping bands,
            // each upper bound stops one thousandth below the next start, so amounts with up to
            // three decimals fall in exactly one band. For example, 45.00 lands in the second band
            // and pays 3, while 29.999 stays in the first. A value with more decimals, such as
            // 29.9995, falls between bands.
            FraisFacturationEntity fraisFacturation = new FraisFacturationEntity
            {
                Code = 1,
                Libelle = "FRAIS FACT. PART.",
                MontantFactureDebut1 = 0,
                MontantFactureFin1 = 29.999m,
                MontantFrais1 = 4.5m,
                MontantFactureDebut2 = 30,
                MontantFactureFin2 = 49.999m,
                MontantFrais2 = 3,
                MontantFactureDebut3 = 50,
                MontantFactureFin3 = 99.999m,
                MontantFrais3 = 2,
                MontantFactureDebut4 = 100,
                MontantFactureFin4 = 199.999m,
                MontantFrais4 = 1,
                MontantFactureDebut5 = 200,
                MontantFactureFin5 = 99999999.999m,
                MontantFrais5 = 0
            };

            // This row is reached from the clients only through their category, whose
            // CodeFraisFacturation is 1.
            FraisFacturationBusinessModel.InsertOrReplace(filename, fraisFacturation);

            // Tarifs

            TarifBusinessModel.DeleteAll(filename);

            // The one price list, Code 1, named by both clients' CodeTarif and by the settings'
            // CodeTarifBase. CodeFraisPort 1 links it to the shipping schedule above, and
            // TarifHtTtc "H" matches the clients' HtTtc "H". DroitsInclus "A" and Arrondi "N" are
            // stored as given.
            TarifEntity tarif = new TarifEntity
            {
                Code = 1,
                Libelle = "TARIF PARTICULIERS",
                TarifOuvert = "O",
                Arrondi = "N",
                CodeFraisPort = 1,
                DroitsInclus = "A",
                TarifHtTtc = "H"
            };

            // Written after the shipping schedule and before the per-article prices that reference
            // it through CodeTarif.
            TarifBusinessModel.InsertOrReplace(filename, tarif);

            // Tarifs détails

            TarifArticleBusinessModel.DeleteAll(filename);

            // One price row per article under tariff 1, numbered 1 to 31 in the same order as the
            // articles list, so each CodeArticle appears exactly once. Each row stores a current
            // price before tax and a current price with tax as separate literals. Nothing here
            // derives one from the other, so editing one leaves the other unchanged. All future
            // fields, both date parts and prices, are 0.
            List<TarifArticleEntity> tarifArticles = new List<TarifArticleEntity>();

            // The stored pair does not follow from the VAT rate alone: 1.726 × 1.20 ≈ 2.071, not
            // 2.530. Adding the keg's MontantDroitsExclus first gives (1.726 + 0.3858) × 1.20 ≈
            // 2.534, which rounds to 2.53 at the two places given by the settings'
            // DecimalesArrondiTTC.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 1,
                CodeArticle = 101001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.726m,
                PrixVenteTTCVigueur = 2.530m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Same relation for the brown keg: (2.014 + 0.4971) × 1.20 ≈ 3.013, stored as 3.010.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 2,
                CodeArticle = 101002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 2.014m,
                PrixVenteTTCVigueur = 3.010m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Amber keg: (2.252 + 0.4823) × 1.20 ≈ 3.281, stored as 3.280.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 3,
                CodeArticle = 101003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 2.252m,
                PrixVenteTTCVigueur = 3.280m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Bottled beer follows the keg pattern with the smaller duty: (2.053 + 0.1273) × 1.20
            // ≈ 2.616, stored as 2.620.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 4,
                CodeArticle = 102001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 2.053m,
                PrixVenteTTCVigueur = 2.620m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // (2.348 + 0.1641) × 1.20 ≈ 3.015, stored as 3.010.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 5,
                CodeArticle = 102002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 2.348m,
                PrixVenteTTCVigueur = 3.010m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // (2.397 + 0.1592) × 1.20 ≈ 3.067, stored as 3.070.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 6,
                CodeArticle = 102003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 2.397m,
                PrixVenteTTCVigueur = 3.070m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // For the spirits, the vignette amount lines up with the stored pair: (14.538 +
            // 2.5156) × 1.20 ≈ 20.464, stored as 20.460.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 7,
                CodeArticle = 201001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 14.538m,
                PrixVenteTTCVigueur = 20.460m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 70 cl pastis: (10.915 + 1.7609) × 1.20 ≈ 15.211, stored as 15.210.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 8,
                CodeArticle = 201002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 10.915m,
                PrixVenteTTCVigueur = 15.210m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Rum: (25.832 + 1.9566) × 1.20 ≈ 33.346, stored as 33.350.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 9,
                CodeArticle = 202001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 25.832m,
                PrixVenteTTCVigueur = 33.350m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 10,
                CodeArticle = 203001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 20.572m,
                PrixVenteTTCVigueur = 26.570m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Second whisky: (21.435 + 1.5653) × 1.20 ≈ 27.600, matching its stored value 27.600.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 11,
                CodeArticle = 203002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 21.435m,
                PrixVenteTTCVigueur = 27.600m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 12,
                CodeArticle = 301001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.520m,
                PrixVenteTTCVigueur = 0.580m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 13,
                CodeArticle = 301002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.590m,
                PrixVenteTTCVigueur = 0.650m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // The five juice rows (Codes 14 to 18) carry the same two prices, 1.521 and 1.610, in
            // line with their identical article entries.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 14,
                CodeArticle = 302001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.521m,
                PrixVenteTTCVigueur = 1.610m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 15,
                CodeArticle = 302002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.521m,
                PrixVenteTTCVigueur = 1.610m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 16,
                CodeArticle = 302003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.521m,
                PrixVenteTTCVigueur = 1.610m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 17,
                CodeArticle = 302004,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.521m,
                PrixVenteTTCVigueur = 1.610m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 18,
                CodeArticle = 302005,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 1.521m,
                PrixVenteTTCVigueur = 1.610m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Waters use the 5.5 rate directly: 0.721 × 1.055 ≈ 0.761, stored as 0.760. The
            // leading-dot literal .760m is the same decimal value as 0.760m.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 19,
                CodeArticle = 401001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.721m,
                PrixVenteTTCVigueur = .760m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 0.902 × 1.055 ≈ 0.952, stored as .950.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 20,
                CodeArticle = 401002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.902m,
                PrixVenteTTCVigueur = .950m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 0.415 × 1.055 ≈ 0.438, stored as .440.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 21,
                CodeArticle = 401003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.415m,
                PrixVenteTTCVigueur = .440m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Sparkling 1 L: 0.731 × 1.055 ≈ 0.771, stored as .770.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 22,
                CodeArticle = 402001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.731m,
                PrixVenteTTCVigueur = .770m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 0.915 × 1.055 ≈ 0.965, stored as .970.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 23,
                CodeArticle = 402002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.915m,
                PrixVenteTTCVigueur = .970m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 0.424 × 1.055 ≈ 0.447, stored as .450.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 24,
                CodeArticle = 402003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 0.424m,
                PrixVenteTTCVigueur = .450m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Wines have no duty amounts, so the 20 rate applies alone: 8.452 × 1.20 ≈ 10.142,
            // stored as 10.140.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 25,
                CodeArticle = 501001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 8.452m,
                PrixVenteTTCVigueur = 10.140m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 9.102 × 1.20 ≈ 10.922, stored as 10.920.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 26,
                CodeArticle = 501002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 9.102m,
                PrixVenteTTCVigueur = 10.920m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 8.241 × 1.20 ≈ 9.889, stored as 9.890.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 27,
                CodeArticle = 501003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 8.241m,
                PrixVenteTTCVigueur = 9.890m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 10.580 × 1.20 = 12.696, stored as 12.700.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 28,
                CodeArticle = 502001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 10.580m,
                PrixVenteTTCVigueur = 12.700m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 9.821 × 1.20 ≈ 11.785, stored as 11.790.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 29,
                CodeArticle = 502002,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 9.821m,
                PrixVenteTTCVigueur = 11.790m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // 9.439 × 1.20 ≈ 11.327, stored as 11.330.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 30,
                CodeArticle = 502003,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 9.439m,
                PrixVenteTTCVigueur = 11.330m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Last row, Code 31 for article 503001, completing the one-to-one match with the
            // articles list: 18.749 × 1.20 ≈ 22.499, stored as 22.500.
            tarifArticles.Add(new TarifArticleEntity
            {
                Code = 31,
                CodeArticle = 503001,
                CodeTarif = 1,
                AnneeFutur = 0,
                MoisFutur = 0,
                JourFutur = 0,
                PrixVenteHTVigueur = 18.749m,
                PrixVenteTTCVigueur = 22.500m,
                PrixVenteHTFutur = 0,
                PrixVenteTTCFutur = 0
            });

            // Written last, after the tariff and the articles it refers to; the method ends right
            // after this call without returning anything.
            TarifArticleBusinessModel.InsertOrReplaceAll(filename, tarifArticles);
        }
    }
}
