/*
 * Holds one order header row of the Commande table: the customer, the warehouse, a status, dates
 * kept as strings, and sets of amounts. Each kind of amount comes as five numbered slots plus an
 * unnumbered field. An ICommande is turned into this storable type by copying its properties. The
 * class only stores values, and nothing in it computes totals or checks that the amounts agree
 * with each other.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Commande")]
public class CommandeEntity : EntityBase, ICommande
{
    /// <summary>
    /// sqlite-net needs a parameterless constructor to build an instance for each row it reads
    /// back.
    /// </summary>
    public CommandeEntity()
    {
    }

    /// <summary>
    /// Copies all 47 properties one by one. A property later added to ICommande must also be
    /// assigned here, or the copy leaves it at its default value. A null argument throws
    /// NullReferenceException.
    /// </summary>
    public CommandeEntity(ICommande commande)
    {
        Code = commande.Code;
        CodeClient = commande.CodeClient;
        CodeEntrepot = commande.CodeEntrepot;
        Statut = commande.Statut;
        TauxTva1 = commande.TauxTva1;
        TauxTva2 = commande.TauxTva2;
        TauxTva3 = commande.TauxTva3;
        TauxTva4 = commande.TauxTva4;
        TauxTva5 = commande.TauxTva5;
        MontantMarchandise1 = commande.MontantMarchandise1;
        MontantMarchandise2 = commande.MontantMarchandise2;
        MontantMarchandise3 = commande.MontantMarchandise3;
        MontantMarchandise4 = commande.MontantMarchandise4;
        MontantMarchandise5 = commande.MontantMarchandise5;
        MontantMarchandise = commande.MontantMarchandise;
        MontantDroitsExclus1 = commande.MontantDroitsExclus1;
        MontantDroitsExclus2 = commande.MontantDroitsExclus2;
        MontantDroitsExclus3 = commande.MontantDroitsExclus3;
        MontantDroitsExclus4 = commande.MontantDroitsExclus4;
        MontantDroitsExclus5 = commande.MontantDroitsExclus5;
        MontantDroitsExclus = commande.MontantDroitsExclus;
        MontantVignetteSS = commande.MontantVignetteSS;
        MontantFraisFacturation = commande.MontantFraisFacturation;
        MontantFraisPort = commande.MontantFraisPort;
        MontantHT1 = commande.MontantHT1;
        MontantHT2 = commande.MontantHT2;
        MontantHT3 = commande.MontantHT3;
        MontantHT4 = commande.MontantHT4;
        MontantHT5 = commande.MontantHT5;
        MontantHT = commande.MontantHT;
        MontantTva1 = commande.MontantTva1;
        MontantTva2 = commande.MontantTva2;
        MontantTva3 = commande.MontantTva3;
        MontantTva4 = commande.MontantTva4;
        MontantTva5 = commande.MontantTva5;
        MontantTva = commande.MontantTva;
        MontantTTC1 = commande.MontantTTC1;
        MontantTTC2 = commande.MontantTTC2;
        MontantTTC3 = commande.MontantTTC3;
        MontantTTC4 = commande.MontantTTC4;
        MontantTTC5 = commande.MontantTTC5;
        MontantTTC = commande.MontantTTC;
        MontantConsigne = commande.MontantConsigne;
        MontantTotal = commande.MontantTotal;
        DateValidation = commande.DateValidation;
        DateTransfert = commande.DateTransfert;
        CodeIntegration = commande.CodeIntegration;
    }

    /// <summary>
    /// AutoIncrement lets SQLite generate the key when the row is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    /// <summary>
    /// Indexed so that orders can be looked up by customer without a full table scan.
    /// </summary>
    [Indexed]
    public int CodeClient { get; set; }
    public int CodeEntrepot { get; set; }
    /// <summary>
    /// Indexed so that queries filtering orders by status can use an index.
    /// </summary>
    [Indexed]
    public CommandeStatutEnum Statut { get; set; }
    /// <summary>
    /// Rates 1 to 5 share their suffix with the Marchandise, DroitsExclus, HT, Tva and TTC amounts
    /// below, which gives five parallel slots. Nothing here ties a slot's amounts to its rate, so
    /// the code that fills this entity has to keep them consistent.
    /// </summary>
    public decimal TauxTva1 { get; set; }
    public decimal TauxTva2 { get; set; }
    public decimal TauxTva3 { get; set; }
    public decimal TauxTva4 { get; set; }
    public decimal TauxTva5 { get; set; }
    public decimal MontantMarchandise1 { get; set; }
    public decimal MontantMarchandise2 { get; set; }
    public decimal MontantMarchandise3 { get; set; }
    public decimal MontantMarchandise4 { get; set; }
    public decimal MontantMarchandise5 { get; set; }
    /// <summary>
    /// The unnumbered amount sits beside the five numbered amounts of the same kind. It is stored
    /// as given, and the entity does not sum the slots into it.
    /// </summary>
    public decimal MontantMarchandise { get; set; }
    public decimal MontantDroitsExclus1 { get; set; }
    public decimal MontantDroitsExclus2 { get; set; }
    public decimal MontantDroitsExclus3 { get; set; }
    public decimal MontantDroitsExclus4 { get; set; }
    public decimal MontantDroitsExclus5 { get; set; }
    public decimal MontantDroitsExclus { get; set; }
    public decimal MontantVignetteSS { get; set; }
    public decimal MontantFraisFacturation { get; set; }
    public decimal MontantFraisPort { get; set; }
    public decimal MontantHT1 { get; set; }
    public decimal MontantHT2 { get; set; }
    public decimal MontantHT3 { get; set; }
    public decimal MontantHT4 { get; set; }
    public decimal MontantHT5 { get; set; }
    public decimal MontantHT { get; set; }
    public decimal MontantTva1 { get; set; }
    public decimal MontantTva2 { get; set; }
    public decimal MontantTva3 { get; set; }
    public decimal MontantTva4 { get; set; }
    public decimal MontantTva5 { get; set; }
    public decimal MontantTva { get; set; }
    public decimal MontantTTC1 { get; set; }
    public decimal MontantTTC2 { get; set; }
    public decimal MontantTTC3 { get; set; }
    public decimal MontantTTC4 { get; set; }
    public decimal MontantTTC5 { get; set; }
    public decimal MontantTTC { get; set; }
    public decimal MontantConsigne { get; set; }
    public decimal MontantTotal { get; set; }
    /// <summary>
    /// Dates are stored as strings. This class sets no format and does not parse them.
    /// </summary>
    public string DateValidation { get; set; }
    public string DateTransfert { get; set; }
    public int CodeIntegration { get; set; }
}
