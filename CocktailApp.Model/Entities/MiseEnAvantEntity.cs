/*
 * Holds one row of the MiseEnAvant table. A row links an entry to a warehouse, professional
 * category, tariff or customer, and to a file by type and code, with a date range, a priority, a
 * label and a URL. An IMiseEnAvant is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("MiseEnAvant")]
public class MiseEnAvantEntity : EntityBase, IMiseEnAvant
{
    public MiseEnAvantEntity()
    {
    }

    public MiseEnAvantEntity(IMiseEnAvant miseEnAvant)
    {
        Code = miseEnAvant.Code;
        CodeEntrepot = miseEnAvant.CodeEntrepot;
        CodeCategorieProfessionnelle = miseEnAvant.CodeCategorieProfessionnelle;
        CodeTarif = miseEnAvant.CodeTarif;
        CodeClient = miseEnAvant.CodeClient;
        TypeFichier = miseEnAvant.TypeFichier;
        CodeFichier = miseEnAvant.CodeFichier;
        DateDebut = miseEnAvant.DateDebut;
        DateFin = miseEnAvant.DateFin;
        Priorite = miseEnAvant.Priorite;
        Libelle = miseEnAvant.Libelle;
        Url = miseEnAvant.Url;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public int CodeEntrepot { get; set; }
    public int CodeCategorieProfessionnelle { get; set; }
    public int CodeTarif { get; set; }
    public int CodeClient { get; set; }
    public string TypeFichier { get; set; }
    public int CodeFichier { get; set; }
    /// <summary>
    /// The start and end dates are strings, and this class neither parses them nor checks that the
    /// start precedes the end.
    /// </summary>
    public string DateDebut { get; set; }
    public string DateFin { get; set; }
    /// <summary>
    /// Priorite is stored as given, and this class does not decide how priorities are ordered.
    /// </summary>
    public int Priorite { get; set; }
    public string Libelle { get; set; }
    public string Url { get; set; }
}
