/*
 * Presents one order line for display, built either from a stored order line or from an invoice
 * line so that both show through the same ICommandeLigne shape. Prices are split into whole and
 * fractional parts for layout. The related article, unit and zero-price reason are fetched from
 * the current profile database when read, and only the article is cached.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using System;

namespace CocktailApp.ViewModelWrappers
{
    public class CommandeLigneViewModelWrapper : BaseViewModel, ICommandeLigne
    {
        public CommandeLigneViewModelWrapper()
        {
        }

        public CommandeLigneViewModelWrapper(ICommandeLigne commandeLigne)
        {
            Code = commandeLigne.Code;
            CodeCommande = commandeLigne.CodeCommande;
            CodeLigne = commandeLigne.CodeLigne;
            CodeArticle = commandeLigne.CodeArticle;
            Unite = commandeLigne.Unite;
            Conditionnement = commandeLigne.Conditionnement;
            Quantite = commandeLigne.Quantite;
            TauxTva = commandeLigne.TauxTva;
            PrixVenteHT = commandeLigne.PrixVenteHT;
            PrixVenteTTC = commandeLigne.PrixVenteTTC;
            MontantDroitsInclus = commandeLigne.MontantDroitsInclus;
            MontantDroitsExclus = commandeLigne.MontantDroitsExclus;
            MontantVignetteSS = commandeLigne.MontantVignetteSS;
            MontantConsigne = commandeLigne.MontantConsigne;
            CodeJustificatifPrixZero = commandeLigne.CodeJustificatifPrixZero;
            IsLigneDonnee = commandeLigne.IsLigneDonnee;
        }

        /// <summary>
        /// Invoice code becomes CodeCommande, line number becomes CodeLigne, unit prices become the
        /// sale prices, and the single duties amount goes to MontantDroitsExclus. Code,
        /// MontantDroitsInclus, MontantConsigne and IsLigneDonnee keep their defaults of 0 and
        /// false.
        /// </summary>
        public CommandeLigneViewModelWrapper(IFactureLigne factureLigne)
        {
            CodeCommande = factureLigne.CodeFacture;
            CodeLigne = factureLigne.NumeroLigne;
            CodeArticle = factureLigne.CodeArticle;
            Unite = factureLigne.Unite;
            Conditionnement = factureLigne.Conditionnement;
            Quantite = factureLigne.Quantite;
            TauxTva = factureLigne.TauxTva;
            PrixVenteHT = factureLigne.PrixUnitaireHT;
            PrixVenteTTC = factureLigne.PrixUnitaireTTC;
            MontantDroitsExclus = factureLigne.MontantDroits;
            MontantVignetteSS = factureLigne.MontantVignetteSS;
            CodeJustificatifPrixZero = factureLigne.CodeJustificatifPrixZero;
        }

        public int Code { get; set; }

        public int CodeCommande { get; set; }

        public int CodeLigne { get; set; }

        public int CodeArticle { get; set; }

        public string Unite { get; set; }

        public int Conditionnement { get; set; }

        public decimal Quantite { get; set; }

        public decimal TauxTva { get; set; }

        public decimal PrixVenteHT { get; set; }

        public decimal PrixVenteTTC { get; set; }

        public decimal MontantDroitsInclus { get; set; }

        public decimal MontantDroitsExclus { get; set; }

        public decimal MontantVignetteSS { get; set; }

        public decimal MontantConsigne { get; set; }

        public string CodeJustificatifPrixZero { get; set; }

        public bool IsLigneDonnee { get; set; }

        /// <summary>
        /// Neither copying constructor fills this property or the four below it, so they stay 0 or
        /// false unless assigned afterwards.
        /// </summary>
        public int CodePromotion { get; set; }

        public int CodeRemiseQuantitative { get; set; }

        public int CodeListeArticle { get; set; }

        public bool IsMisEnAvantPromotion { get; set; }

        public bool IsMisEnAvantRemiseQuantitative { get; set; }

        /// <summary>
        /// Truncation goes toward zero: 12.35 gives 12 here and 0.35 in PrixVenteHTDecimal, while
        /// -1.5 gives -1 and -0.5.
        /// </summary>
        public decimal PrixVenteHTEntier => Math.Truncate(PrixVenteHT);

        public decimal PrixVenteHTDecimal => PrixVenteHT - Math.Truncate(PrixVenteHT);

        /// <summary>
        /// Same split for the price including tax: 9.90 gives 9 and 0.90.
        /// </summary>
        public decimal PrixVenteTTCEntier => Math.Truncate(PrixVenteTTC);

        public decimal PrixVenteTTCDecimal => PrixVenteTTC - Math.Truncate(PrixVenteTTC);

        /// <summary>
        /// The last loaded article, reused while its Code still matches CodeArticle.
        /// </summary>
        ArticleViewModelWrapper _Article;

        public ArticleViewModelWrapper Article
        {
            get
            {
                // Reloads when nothing is cached or when CodeArticle has changed since the last
                // load. A missing article leaves null, so the next read queries the database
                // again.
                if (_Article == null || _Article.Code != CodeArticle)
                {
                    ArticleEntity article = ArticleBusinessModel.Get(AppEnvironment.Instance.GetProfileDatabaseFile(), CodeArticle);
                    _Article = article != null ? new ArticleViewModelWrapper(article) : null;
                }

                return _Article;
            }
        }

        /// <summary>
        /// Not cached: each read queries the profile database.
        /// </summary>
        public UniteArticleEntity UniteArticle => UniteArticleBusinessModel.GetByCodeUniteArticle(AppEnvironment.Instance.GetProfileDatabaseFile(), Unite);

        /// <summary>
        /// A null or empty code skips the lookup and yields null.
        /// </summary>
        public JustificatifPrixZeroEntity JustificatifPrixZero => string.IsNullOrEmpty(CodeJustificatifPrixZero) ? null : JustificatifPrixZeroBusinessModel.GetByCodeJustificatifPrixZero(AppEnvironment.Instance.GetProfileDatabaseFile(), CodeJustificatifPrixZero);
    }
}
