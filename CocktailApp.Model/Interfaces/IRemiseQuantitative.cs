using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "remise_quantitative", **doublon (car la table remise_quantitative a été crée suite à une evolution)
    /// </summary>
    public interface IRemiseQuantitative
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeEntrepot"
        /// </summary>
        int CodeEntrepot { get; set; }
        /// <summary>
        /// "TypeClient"
        /// </summary>
        string TypeClient { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "CodeCategorieProfessionnelle"
        /// </summary>
        int CodeCategorieProfessionnelle { get; set; }
        /// <summary>
        /// "TypeArticle"
        /// </summary>
        string TypeArticle { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "CodeFamille"
        /// </summary>
        int CodeFamille { get; set; }
        /// <summary>
        /// "CodeRegroupementFamille"
        /// </summary>
        int CodeRegroupementFamille { get; set; }
        /// <summary>
        /// "CodeFournisseur"
        /// </summary>
        int CodeFournisseur { get; set; }
        /// <summary>
        /// "CodeRegroupementBoissons"
        /// </summary>
        int CodeRegroupementBoissons { get; set; }
        /// <summary>
        /// "CodeListeArticle"
        /// </summary>
        int CodeListeArticle { get; set; }
        /// <summary>
        /// "Unite"
        /// </summary>
        string Unite { get; set; }
        /// <summary>
        /// "Priorite"
        /// </summary>
        int Priorite { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur"
        /// </summary>
        string QuantiteMinimumVigueur { get; set; }
        /// <summary>
        /// "UniteMinimumVigueur"
        /// </summary>
        string UniteMinimumVigueur { get; set; }
        /// <summary>
        /// "TypeMontantVigueur"
        /// </summary>
        string TypeMontantVigueur { get; set; }
        /// <summary>
        /// "MontantVigueur"
        /// </summary>
        string MontantVigueur { get; set; }
        /// <summary>
        /// "CodeArticleDonneVigueur"
        /// </summary>
        string CodeArticleDonneVigueur { get; set; }
        /// <summary>
        /// "QuantiteDonneeVigueur"
        /// </summary>
        string QuantiteDonneeVigueur { get; set; }
        /// <summary>
        /// "UniteDonneeVigueur"
        /// </summary>
        string UniteDonneeVigueur { get; set; }
        /// <summary>
        /// "DontVigueur"
        /// </summary>
        string DontVigueur { get; set; }
        /// <summary>
        /// "GroupeVigueur"
        /// </summary>
        string GroupeVigueur { get; set; }
        /// <summary>
        /// "TypeArticleDonneVigueur"
        /// </summary>
        string TypeArticleDonneVigueur { get; set; }
        /// <summary>
        /// "QuantiteMinimumFutur"
        /// </summary>
        string QuantiteMinimumFutur { get; set; }
        /// <summary>
        /// "UniteMinimumFutur"
        /// </summary>
        string UniteMinimumFutur { get; set; }
        /// <summary>
        /// "TypeMontantFutur"
        /// </summary>
        string TypeMontantFutur { get; set; }
        /// <summary>
        /// "MontantFutur"
        /// </summary>
        string MontantFutur { get; set; }
        /// <summary>
        /// "CodeArticleDonneFutur"
        /// </summary>
        string CodeArticleDonneFutur { get; set; }
        /// <summary>
        /// "QuantiteDonneeFutur"
        /// </summary>
        string QuantiteDonneeFutur { get; set; }
        /// <summary>
        /// "UniteDonneeFutur"
        /// </summary>
        string UniteDonneeFutur { get; set; }
        /// <summary>
        /// "DontFutur"
        /// </summary>
        string DontFutur { get; set; }
        /// <summary>
        /// "GroupeFutur"
        /// </summary>
        string GroupeFutur { get; set; }
        /// <summary>
        /// "TypeArticleDonneFutur"
        /// </summary>
        string TypeArticleDonneFutur { get; set; }
        /// <summary>
        /// "GratuiteCumulee"
        /// </summary>
        string GratuiteCumulee { get; set; }
        /// <summary>
        /// "QuantiteCumuleeAcquise"
        /// </summary>
        decimal QuantiteCumuleeAcquise { get; set; }
        /// <summary>
        /// "QuantiteLimite"
        /// </summary>
        decimal QuantiteLimite { get; set; }
        /// <summary>
        /// "QuantiteLimiteAcquise"
        /// </summary>
        decimal QuantiteLimiteAcquise { get; set; }
        /// <summary>
        /// "CodeJustificatifPrixZero"
        /// </summary>
        string CodeJustificatifPrixZero { get; set; }
        /// <summary>
        /// "AnneeFutur"
        /// </summary>
        int AnneeFutur { get; set; }
        /// <summary>
        /// "MoisFutur"
        /// </summary>
        int MoisFutur { get; set; }
        /// <summary>
        /// "JourFutur"
        /// </summary>
        int JourFutur { get; set; }
        /// <summary>
        /// "AnneeDebut"
        /// </summary>
        int AnneeDebut { get; set; }
        /// <summary>
        /// "MoisDebut"
        /// </summary>
        int MoisDebut { get; set; }
        /// <summary>
        /// "JourDebut"
        /// </summary>
        int JourDebut { get; set; }
        /// <summary>
        /// "AnneeFin"
        /// </summary>
        int AnneeFin { get; set; }
        /// <summary>
        /// "MoisFin"
        /// </summary>
        int MoisFin { get; set; }
        /// <summary>
        /// "JourFin"
        /// </summary>
        int JourFin { get; set; }
        /// <summary>
        /// "Libelle1"
        /// </summary>
        string Libelle1 { get; set; }
        /// <summary>
        /// "Libelle2"
        /// </summary>
        string Libelle2 { get; set; }
        /// <summary>
        /// "Libelle3"
        /// </summary>
        string Libelle3 { get; set; }
		#endregion

    }
}
