/*
 * Maps Tarif rows for sqlite-net, keyed by Code; the second constructor copies the seven values of
 * an ITarif.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Tarif")]
public class TarifEntity : EntityBase, ITarif
{
    public TarifEntity()
    {
    }

    public TarifEntity(ITarif tarif)
    {
        Code = tarif.Code;
        Libelle = tarif.Libelle;
        TarifOuvert = tarif.TarifOuvert;
        Arrondi = tarif.Arrondi;
        CodeFraisPort = tarif.CodeFraisPort;
        DroitsInclus = tarif.DroitsInclus;
        TarifHtTtc = tarif.TarifHtTtc;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    /// <summary>
    /// These settings are strings rather than bools or enums, so their allowed values are not fixed
    /// by this type.
    /// </summary>
    public string TarifOuvert { get; set; }
    public string Arrondi { get; set; }
    public int CodeFraisPort { get; set; }
    public string DroitsInclus { get; set; }
    public string TarifHtTtc { get; set; }
}
