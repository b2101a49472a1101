/*
 * Holds one shipping-cost row of the FraisPort table: a label, a type, a date stored as three
 * integers, and ten numbered bands. Each band holds a minimum quantity, a maximum quantity and an
 * amount. An IFraisPort is turned into this storable type by copying every property. The class
 * contains no lookup logic, so choosing a band for a given quantity happens outside it.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("FraisPort")]
public class FraisPortEntity : EntityBase, IFraisPort
{
    /// <summary>
    /// sqlite-net needs a parameterless constructor to build an instance for each row it reads
    /// back.
    /// </summary>
    public FraisPortEntity()
    {
    }

    /// <summary>
    /// Copies all 36 properties, band by band. If a band is added to IFraisPort, its three fields
    /// must be assigned here as well, or they stay at zero.
    /// </summary>
    public FraisPortEntity(IFraisPort fraisPort)
    {
        Code = fraisPort.Code;
        Libelle = fraisPort.Libelle;
        TypeFraisPort = fraisPort.TypeFraisPort;
        AnneeFutur = fraisPort.AnneeFutur;
        MoisFutur = fraisPort.MoisFutur;
        JourFutur = fraisPort.JourFutur;
        QuantiteMinimumVigueur01 = fraisPort.QuantiteMinimumVigueur01;
        QuantiteMaximumVigueur01 = fraisPort.QuantiteMaximumVigueur01;
        MontantPortVigueur01 = fraisPort.MontantPortVigueur01;
        QuantiteMinimumVigueur02 = fraisPort.QuantiteMinimumVigueur02;
        QuantiteMaximumVigueur02 = fraisPort.QuantiteMaximumVigueur02;
        MontantPortVigueur02 = fraisPort.MontantPortVigueur02;
        QuantiteMinimumVigueur03 = fraisPort.QuantiteMinimumVigueur03;
        QuantiteMaximumVigueur03 = fraisPort.QuantiteMaximumVigueur03;
        MontantPortVigueur03 = fraisPort.MontantPortVigueur03;
        QuantiteMinimumVigueur04 = fraisPort.QuantiteMinimumVigueur04;
        QuantiteMaximumVigueur04 = fraisPort.QuantiteMaximumVigueur04;
        MontantPortVigueur04 = fraisPort.MontantPortVigueur04;
        QuantiteMinimumVigueur05 = fraisPort.QuantiteMinimumVigueur05;
        QuantiteMaximumVigueur05 = fraisPort.QuantiteMaximumVigueur05;
        MontantPortVigueur05 = fraisPort.MontantPortVigueur05;
        QuantiteMinimumVigueur06 = fraisPort.QuantiteMinimumVigueur06;
        QuantiteMaximumVigueur06 = fraisPort.QuantiteMaximumVigueur06;
        MontantPortVigueur06 = fraisPort.MontantPortVigueur06;
        QuantiteMinimumVigueur07 = fraisPort.QuantiteMinimumVigueur07;
        QuantiteMaximumVigueur07 = fraisPort.QuantiteMaximumVigueur07;
        MontantPortVigueur07 = fraisPort.MontantPortVigueur07;
        QuantiteMinimumVigueur08 = fraisPort.QuantiteMinimumVigueur08;
        QuantiteMaximumVigueur08 = fraisPort.QuantiteMaximumVigueur08;
        MontantPortVigueur08 = fraisPort.MontantPortVigueur08;
        QuantiteMinimumVigueur09 = fraisPort.QuantiteMinimumVigueur09;
        QuantiteMaximumVigueur09 = fraisPort.QuantiteMaximumVigueur09;
        MontantPortVigueur09 = fraisPort.MontantPortVigueur09;
        QuantiteMinimumVigueur10 = fraisPort.QuantiteMinimumVigueur10;
        QuantiteMaximumVigueur10 = fraisPort.QuantiteMaximumVigueur10;
        MontantPortVigueur10 = fraisPort.MontantPortVigueur10;
    }

    /// <summary>
    /// The key is not AutoIncrement, so the caller supplies Code. Inserting a second row with the
    /// same Code violates the primary key.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    public string TypeFraisPort { get; set; }
    /// <summary>
    /// Year, month and day are kept as three integers rather than one date value. Nothing here
    /// checks that they form a valid date.
    /// </summary>
    public int AnneeFutur { get; set; }
    public int MoisFutur { get; set; }
    public int JourFutur { get; set; }
    /// <summary>
    /// Ten bands follow, each a minimum, a maximum and an amount. The entity checks neither that
    /// bands are in order, nor that a minimum is below its maximum, nor that ranges avoid gaps or
    /// overlaps.
    /// </summary>
    public decimal QuantiteMinimumVigueur01 { get; set; }
    public decimal QuantiteMaximumVigueur01 { get; set; }
    public decimal MontantPortVigueur01 { get; set; }
    public decimal QuantiteMinimumVigueur02 { get; set; }
    public decimal QuantiteMaximumVigueur02 { get; set; }
    public decimal MontantPortVigueur02 { get; set; }
    public decimal QuantiteMinimumVigueur03 { get; set; }
    public decimal QuantiteMaximumVigueur03 { get; set; }
    public decimal MontantPortVigueur03 { get; set; }
    public decimal QuantiteMinimumVigueur04 { get; set; }
    public decimal QuantiteMaximumVigueur04 { get; set; }
    public decimal MontantPortVigueur04 { get; set; }
    public decimal QuantiteMinimumVigueur05 { get; set; }
    public decimal QuantiteMaximumVigueur05 { get; set; }
    public decimal MontantPortVigueur05 { get; set; }
    public decimal QuantiteMinimumVigueur06 { get; set; }
    public decimal QuantiteMaximumVigueur06 { get; set; }
    public decimal MontantPortVigueur06 { get; set; }
    public decimal QuantiteMinimumVigueur07 { get; set; }
    public decimal QuantiteMaximumVigueur07 { get; set; }
    public decimal MontantPortVigueur07 { get; set; }
    public decimal QuantiteMinimumVigueur08 { get; set; }
    public decimal QuantiteMaximumVigueur08 { get; set; }
    public decimal MontantPortVigueur08 { get; set; }
    public decimal QuantiteMinimumVigueur09 { get; set; }
    public decimal QuantiteMaximumVigueur09 { get; set; }
    public decimal MontantPortVigueur09 { get; set; }
    public decimal QuantiteMinimumVigueur10 { get; set; }
    public decimal QuantiteMaximumVigueur10 { get; set; }
    public decimal MontantPortVigueur10 { get; set; }
}
