using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "promotion", Liste des promotions associées à des conditions de vente (centrale, fournisseur, etc.)
    /// </summary>
    public interface IPromotion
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
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "TypePromotion"
        /// </summary>
        string TypePromotion { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
        /// <summary>
        /// "CodeCategorieProfessionnelle"
        /// </summary>
        int CodeCategorieProfessionnelle { get; set; }
        /// <summary>
        /// "PrixPromo"
        /// </summary>
        decimal PrixPromo { get; set; }
        /// <summary>
        /// "QuantiteDonnant"
        /// </summary>
        decimal QuantiteDonnant { get; set; }
        /// <summary>
        /// "UniteDonnant"
        /// </summary>
        string UniteDonnant { get; set; }
        /// <summary>
        /// "ConditionnementDonnant"
        /// </summary>
        int ConditionnementDonnant { get; set; }
        /// <summary>
        /// "CodeArticleDonne"
        /// </summary>
        int CodeArticleDonne { get; set; }
        /// <summary>
        /// "QuantiteDonnee"
        /// </summary>
        decimal QuantiteDonnee { get; set; }
        /// <summary>
        /// "UniteDonnee"
        /// </summary>
        string UniteDonnee { get; set; }
        /// <summary>
        /// "QuantiteEnPromo"
        /// </summary>
        decimal QuantiteEnPromo { get; set; }
        /// <summary>
        /// "UniteEnPromo"
        /// </summary>
        string UniteEnPromo { get; set; }
        /// <summary>
        /// "ConditionnementEnPromo"
        /// </summary>
        int ConditionnementEnPromo { get; set; }
        /// <summary>
        /// "QuantiteVendue"
        /// </summary>
        decimal QuantiteVendue { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "QuantiteDont"
        /// </summary>
        string QuantiteDont { get; set; }
        /// <summary>
        /// "TypeMontant"
        /// </summary>
        string TypeMontant { get; set; }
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
