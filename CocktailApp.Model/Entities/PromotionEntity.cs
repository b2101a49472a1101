/*
 * Stores promotions in the Promotion table through sqlite-net, one row per Code, with a non-unique
 * index on CodeArticle for lookups by article. An IPromotion becomes an entity by copying all
 * twenty-nine of its values, and the empty constructor lets the library create instances before it
 * fills their columns from a query.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Promotion")]
public class PromotionEntity : EntityBase, IPromotion
{
    public PromotionEntity()
    {
    }

    /// <summary>
    /// Assignment order carries no meaning here because each setter only stores its value; a null
    /// promotion throws NullReferenceException before any property is set.
    /// </summary>
    public PromotionEntity(IPromotion promotion)
    {
        Code = promotion.Code;
        CodeEntrepot = promotion.CodeEntrepot;
        CodeArticle = promotion.CodeArticle;
        TypePromotion = promotion.TypePromotion;
        CodeClient = promotion.CodeClient;
        CodeCategorieProfessionnelle = promotion.CodeCategorieProfessionnelle;
        PrixPromo = promotion.PrixPromo;
        QuantiteDonnant = promotion.QuantiteDonnant;
        UniteDonnant = promotion.UniteDonnant;
        ConditionnementDonnant = promotion.ConditionnementDonnant;
        CodeArticleDonne = promotion.CodeArticleDonne;
        QuantiteDonnee = promotion.QuantiteDonnee;
        UniteDonnee = promotion.UniteDonnee;
        QuantiteEnPromo = promotion.QuantiteEnPromo;
        UniteEnPromo = promotion.UniteEnPromo;
        ConditionnementEnPromo = promotion.ConditionnementEnPromo;
        QuantiteVendue = promotion.QuantiteVendue;
        CodeTarif = promotion.CodeTarif;
        QuantiteDont = promotion.QuantiteDont;
        TypeMontant = promotion.TypeMontant;
        AnneeDebut = promotion.AnneeDebut;
        MoisDebut = promotion.MoisDebut;
        JourDebut = promotion.JourDebut;
        AnneeFin = promotion.AnneeFin;
        MoisFin = promotion.MoisFin;
        JourFin = promotion.JourFin;
        Libelle1 = promotion.Libelle1;
        Libelle2 = promotion.Libelle2;
        Libelle3 = promotion.Libelle3;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public int CodeEntrepot { get; set; }
    /// <summary>
    /// Indexed adds a plain, non-unique index, so many promotions may share one CodeArticle.
    /// </summary>
    [Indexed]
    public int CodeArticle { get; set; }
    /// <summary>
    /// Type, unit and amount-kind values are free strings; nothing here limits them to a set of
    /// codes.
    /// </summary>
    public string TypePromotion { get; set; }
    public int CodeClient { get; set; }
    public int CodeCategorieProfessionnelle { get; set; }
    public decimal PrixPromo { get; set; }
    public decimal QuantiteDonnant { get; set; }
    public string UniteDonnant { get; set; }
    public int ConditionnementDonnant { get; set; }
    public int CodeArticleDonne { get; set; }
    public decimal QuantiteDonnee { get; set; }
    public string UniteDonnee { get; set; }
    public decimal QuantiteEnPromo { get; set; }
    public string UniteEnPromo { get; set; }
    public int ConditionnementEnPromo { get; set; }
    public decimal QuantiteVendue { get; set; }
    public int CodeTarif { get; set; }
    public string QuantiteDont { get; set; }
    public string TypeMontant { get; set; }
    /// <summary>
    /// Start and end dates are split into year, month and day integers and stored as given, so any
    /// combination, including zeros, reaches the table unchanged.
    /// </summary>
    public int AnneeDebut { get; set; }
    public int MoisDebut { get; set; }
    public int JourDebut { get; set; }
    public int AnneeFin { get; set; }
    public int MoisFin { get; set; }
    public int JourFin { get; set; }
    public string Libelle1 { get; set; }
    public string Libelle2 { get; set; }
    public string Libelle3 { get; set; }
}
