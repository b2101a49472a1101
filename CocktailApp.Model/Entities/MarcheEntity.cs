/*
 * Holds one row of the Marche table, with a label, start and end dates split into year, month and
 * day integers, and a duties flag. An IMarche is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Marche")]
public class MarcheEntity : EntityBase, IMarche
{
    public MarcheEntity()
    {
    }

    public MarcheEntity(IMarche marche)
    {
        Code = marche.Code;
        Libelle = marche.Libelle;
        AnneeDebut = marche.AnneeDebut;
        MoisDebut = marche.MoisDebut;
        JourDebut = marche.JourDebut;
        AnneeFin = marche.AnneeFin;
        MoisFin = marche.MoisFin;
        JourFin = marche.JourFin;
        DroitsInclus = marche.DroitsInclus;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    public int AnneeDebut { get; set; }
    public int MoisDebut { get; set; }
    public int JourDebut { get; set; }
    public int AnneeFin { get; set; }
    public int MoisFin { get; set; }
    public int JourFin { get; set; }
    /// <summary>
    /// DroitsInclus is a string, not a boolean, and its value is not checked here.
    /// </summary>
    public string DroitsInclus { get; set; }
}
