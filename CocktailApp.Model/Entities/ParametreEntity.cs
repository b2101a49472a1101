/*
 * Holds the settings row of the Parametre table: pricing flags, VAT codes with their rates, base
 * tariff and price-zero codes, TTC rounding, parcel count and synchronisation values. An
 * IParametre is turned into this storable type by copying its properties. The class stores these
 * values only and applies none of them itself.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Parametre")]
public class ParametreEntity : EntityBase, IParametre
{
    public ParametreEntity()
    {
    }

    /// <summary>
    /// Copies all 23 properties, Code included. A property later added to IParametre must also be
    /// assigned here, or it keeps its default value.
    /// </summary>
    public ParametreEntity(IParametre parametre)
    {
        Code = parametre.Code;
        AccisesDansPrixVente = parametre.AccisesDansPrixVente;
        RegieDansPrixVente = parametre.RegieDansPrixVente;
        VinsDansPrixVente = parametre.VinsDansPrixVente;
        CodeTVAVignetteSS = parametre.CodeTVAVignetteSS;
        TauxTVAVignetteSS = parametre.TauxTVAVignetteSS;
        CodeTVAPort = parametre.CodeTVAPort;
        TauxTVAPort = parametre.TauxTVAPort;
        CodeTVAFacturation = parametre.CodeTVAFacturation;
        TauxTVAFacturation = parametre.TauxTVAFacturation;
        CodeTarifBase = parametre.CodeTarifBase;
        DroitsFacturesGratuites = parametre.DroitsFacturesGratuites;
        CodeJPZPromotion = parametre.CodeJPZPromotion;
        CodeJPZRemiseQuantitative = parametre.CodeJPZRemiseQuantitative;
        ApplicationRemisePrixSpecialChangementTarif = parametre.ApplicationRemisePrixSpecialChangementTarif;
        ApplicationTarifClientSiExceptionInexistant = parametre.ApplicationTarifClientSiExceptionInexistant;
        ApplicationPrixSpecialMajore = parametre.ApplicationPrixSpecialMajore;
        DecimalesArrondiTTC = parametre.DecimalesArrondiTTC;
        ArrondiTTC05 = parametre.ArrondiTTC05;
        NombreColsParColis = parametre.NombreColsParColis;
        IntervalleSynchronisation = parametre.IntervalleSynchronisation;
        DebutSynchronisation = parametre.DebutSynchronisation;
        FinSynchronisation = parametre.FinSynchronisation;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// These settings are strings, not booleans, and this class does not check their values.
    /// </summary>
    public string AccisesDansPrixVente { get; set; }
    public string RegieDansPrixVente { get; set; }
    public string VinsDansPrixVente { get; set; }
    /// <summary>
    /// Each VAT setting is a string code paired with a decimal rate, for vignette, port and
    /// facturation. Nothing here keeps a code and its rate in step.
    /// </summary>
    public string CodeTVAVignetteSS { get; set; }
    public decimal TauxTVAVignetteSS { get; set; }
    public string CodeTVAPort { get; set; }
    public decimal TauxTVAPort { get; set; }
    public string CodeTVAFacturation { get; set; }
    public decimal TauxTVAFacturation { get; set; }
    public int CodeTarifBase { get; set; }
    public string DroitsFacturesGratuites { get; set; }
    /// <summary>
    /// The JPZ codes are strings, the same type as CodeJustificatifPrixZero in the
    /// JustificatifPrixZero table.
    /// </summary>
    public string CodeJPZPromotion { get; set; }
    public string CodeJPZRemiseQuantitative { get; set; }
    public string ApplicationRemisePrixSpecialChangementTarif { get; set; }
    public string ApplicationTarifClientSiExceptionInexistant { get; set; }
    public string ApplicationPrixSpecialMajore { get; set; }
    /// <summary>
    /// The number of decimals for TTC rounding is stored as an integer, and this class only stores
    /// it.
    /// </summary>
    public int DecimalesArrondiTTC { get; set; }
    public string ArrondiTTC05 { get; set; }
    public int NombreColsParColis { get; set; }
    /// <summary>
    /// The three synchronisation values are plain integers, and this class fixes neither their unit
    /// nor their range.
    /// </summary>
    public int IntervalleSynchronisation { get; set; }
    public int DebutSynchronisation { get; set; }
    public int FinSynchronisation { get; set; }
}
