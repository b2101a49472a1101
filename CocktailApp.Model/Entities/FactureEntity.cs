/*
 * Maps rows of the Facture table. The copying constructor lets any IFacture be stored as a row,
 * and sqlite-net uses the empty constructor for reads. Each row holds identifying numbers and two
 * parallel sets of name and location fields, one suffixed Livraison and one Facturation. It also
 * keeps dates both as split integers and as strings, plus amount fields that include five numbered
 * groups. The type only stores and copies these values; it derives none of them from the others.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Facture")]
public class FactureEntity : EntityBase, IFacture
{
    public FactureEntity()
    {
    }

    /// <summary>
    /// Copies every IFacture property in the order they are declared, and the source must not be
    /// null. Nothing is recomputed here, so totals such as MontantTva and MontantTTC arrive exactly
    /// as the source holds them. They are not checked against the numbered groups.
    /// </summary>
    public FactureEntity(IFacture facture)
    {
        Code = facture.Code;
        NumeroCommande = facture.NumeroCommande;
        NumeroFacture = facture.NumeroFacture;
        NumeroBL = facture.NumeroBL;
        CodeEntrepot = facture.CodeEntrepot;
        CodeClient = facture.CodeClient;
        RaisonSocialeLivraison = facture.RaisonSocialeLivraison;
        NomLivraison = facture.NomLivraison;
        EnseigneLivraison = facture.EnseigneLivraison;
        Adresse1Livraison = facture.Adresse1Livraison;
        Adresse2Livraison = facture.Adresse2Livraison;
        CodePostalLivraison = facture.CodePostalLivraison;
        VilleLivraison = facture.VilleLivraison;
        RaisonSocialeFacturation = facture.RaisonSocialeFacturation;
        NomFacturation = facture.NomFacturation;
        EnseigneFacturation = facture.EnseigneFacturation;
        Adresse1Facturation = facture.Adresse1Facturation;
        Adresse2Facturation = facture.Adresse2Facturation;
        CodePostalFacturation = facture.CodePostalFacturation;
        VilleFacturation = facture.VilleFacturation;
        TypeFacture = facture.TypeFacture;
        StatutVenteFacture = facture.StatutVenteFacture;
        ModeReglementTheorique = facture.ModeReglementTheorique;
        ModeReglementEffectif = facture.ModeReglementEffectif;
        AnneeCommande = facture.AnneeCommande;
        MoisCommande = facture.MoisCommande;
        JourCommande = facture.JourCommande;
        AnneeLivraison = facture.AnneeLivraison;
        MoisLivraison = facture.MoisLivraison;
        JourLivraison = facture.JourLivraison;
        AnneeFacture = facture.AnneeFacture;
        MoisFacture = facture.MoisFacture;
        JourFacture = facture.JourFacture;
        MontantMarchandiseBrut = facture.MontantMarchandiseBrut;
        MontantRemise = facture.MontantRemise;
        MontantVignetteSS = facture.MontantVignetteSS;
        MontantFraisFacturation = facture.MontantFraisFacturation;
        MontantFraisPort = facture.MontantFraisPort;
        MontantEscompte = facture.MontantEscompte;
        MontantAccises1 = facture.MontantAccises1;
        MontantAccises2 = facture.MontantAccises2;
        MontantAccises3 = facture.MontantAccises3;
        MontantAccises4 = facture.MontantAccises4;
        MontantAccises5 = facture.MontantAccises5;
        TauxTva1 = facture.TauxTva1;
        MontantHT1 = facture.MontantHT1;
        MontantTva1 = facture.MontantTva1;
        TauxTva2 = facture.TauxTva2;
        MontantHT2 = facture.MontantHT2;
        MontantTva2 = facture.MontantTva2;
        TauxTva3 = facture.TauxTva3;
        MontantHT3 = facture.MontantHT3;
        MontantTva3 = facture.MontantTva3;
        TauxTva4 = facture.TauxTva4;
        MontantHT4 = facture.MontantHT4;
        MontantTva4 = facture.MontantTva4;
        TauxTva5 = facture.TauxTva5;
        MontantHT5 = facture.MontantHT5;
        MontantTva5 = facture.MontantTva5;
        MontantTva = facture.MontantTva;
        MontantTTC = facture.MontantTTC;
        MontantConsigne = facture.MontantConsigne;
        MontantDeconsigne = facture.MontantDeconsigne;
        MontantActualise = facture.MontantActualise;
        DateFacturation = facture.DateFacturation;
        DateActualisation = facture.DateActualisation;
        NomFichier = facture.NomFichier;
        ExtensionFichier = facture.ExtensionFichier;
    }

    /// <summary>
    /// Code is the only primary key and is not auto-incremented, so the caller must supply a
    /// distinct value for each row.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// NumeroCommande, NumeroFacture, NumeroBL, CodeEntrepot and CodeClient each get a separate
    /// index that is not unique. Several rows may share a value; for example, one CodeClient can
    /// appear on many rows.
    /// </summary>
    [Indexed]
    public int NumeroCommande { get; set; }
    [Indexed]
    public int NumeroFacture { get; set; }
    [Indexed]
    public int NumeroBL { get; set; }
    [Indexed]
    public int CodeEntrepot { get; set; }
    [Indexed]
    public int CodeClient { get; set; }
    /// <summary>
    /// The Livraison fields and the Facturation fields are stored side by side with matching
    /// suffixes. The constructor fills each set independently, so the two sets can differ.
    /// </summary>
    public string RaisonSocialeLivraison { get; set; }
    public string NomLivraison { get; set; }
    public string EnseigneLivraison { get; set; }
    public string Adresse1Livraison { get; set; }
    public string Adresse2Livraison { get; set; }
    public string CodePostalLivraison { get; set; }
    public string VilleLivraison { get; set; }
    public string RaisonSocialeFacturation { get; set; }
    public string NomFacturation { get; set; }
    public string EnseigneFacturation { get; set; }
    public string Adresse1Facturation { get; set; }
    public string Adresse2Facturation { get; set; }
    public string CodePostalFacturation { get; set; }
    public string VilleFacturation { get; set; }
    /// <summary>
    /// TypeFacture and StatutVenteFacture are plain integers, and this type gives no meaning to
    /// their values.
    /// </summary>
    public int TypeFacture { get; set; }
    public int StatutVenteFacture { get; set; }
    public string ModeReglementTheorique { get; set; }
    public string ModeReglementEffectif { get; set; }
    /// <summary>
    /// Each of the three dates is kept as separate year, month and day integers. A query can
    /// therefore filter on one part, such as MoisFacture, without parsing a string. Nothing here
    /// checks that the parts form a valid calendar date.
    /// </summary>
    public int AnneeCommande { get; set; }
    public int MoisCommande { get; set; }
    public int JourCommande { get; set; }
    public int AnneeLivraison { get; set; }
    public int MoisLivraison { get; set; }
    public int JourLivraison { get; set; }
    public int AnneeFacture { get; set; }
    public int MoisFacture { get; set; }
    public int JourFacture { get; set; }
    public decimal MontantMarchandiseBrut { get; set; }
    public decimal MontantRemise { get; set; }
    public decimal MontantVignetteSS { get; set; }
    public decimal MontantFraisFacturation { get; set; }
    public decimal MontantFraisPort { get; set; }
    public decimal MontantEscompte { get; set; }
    public decimal MontantAccises1 { get; set; }
    public decimal MontantAccises2 { get; set; }
    public decimal MontantAccises3 { get; set; }
    public decimal MontantAccises4 { get; set; }
    public decimal MontantAccises5 { get; set; }
    /// <summary>
    /// Each of the five numbered groups pairs a TauxTva with its MontantHT and MontantTva. The
    /// constructor copies a group's three fields together, but they stay independent columns with
    /// no link enforced between them.
    /// </summary>
    public decimal TauxTva1 { get; set; }
    public decimal MontantHT1 { get; set; }
    public decimal MontantTva1 { get; set; }
    public decimal TauxTva2 { get; set; }
    public decimal MontantHT2 { get; set; }
    public decimal MontantTva2 { get; set; }
    public decimal TauxTva3 { get; set; }
    public decimal MontantHT3 { get; set; }
    public decimal MontantTva3 { get; set; }
    public decimal TauxTva4 { get; set; }
    public decimal MontantHT4 { get; set; }
    public decimal MontantTva4 { get; set; }
    public decimal TauxTva5 { get; set; }
    public decimal MontantHT5 { get; set; }
    public decimal MontantTva5 { get; set; }
    /// <summary>
    /// MontantTva and MontantTTC are stored as given next to the groups above. This type does not
    /// sum them from those groups.
    /// </summary>
    public decimal MontantTva { get; set; }
    public decimal MontantTTC { get; set; }
    public decimal MontantConsigne { get; set; }
    public decimal MontantDeconsigne { get; set; }
    public decimal MontantActualise { get; set; }
    /// <summary>
    /// DateFacturation and DateActualisation are strings, unlike the split integer dates above.
    /// Their format is whatever the source supplies, and SQLite compares and sorts them as text.
    /// </summary>
    public string DateFacturation { get; set; }
    public string DateActualisation { get; set; }
    /// <summary>
    /// NomFichier and ExtensionFichier are stored as separate columns and are never combined by
    /// this type.
    /// </summary>
    public string NomFichier { get; set; }
    public string ExtensionFichier { get; set; }
}
