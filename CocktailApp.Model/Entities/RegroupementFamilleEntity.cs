/*
 * Maps RegroupementFamille rows for sqlite-net, keyed by Code; the second constructor copies the
 * four values of an IRegroupementFamille.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("RegroupementFamille")]
public class RegroupementFamilleEntity : EntityBase, IRegroupementFamille
{
    public RegroupementFamilleEntity()
    {
    }

    public RegroupementFamilleEntity(IRegroupementFamille regroupementFamille)
    {
        Code = regroupementFamille.Code;
        Libelle = regroupementFamille.Libelle;
        ConditionsSpecifiquesClient = regroupementFamille.ConditionsSpecifiquesClient;
        AfficheFamilles = regroupementFamille.AfficheFamilles;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    /// <summary>
    /// Both settings are held as strings, so callers compare their text rather than a bool.
    /// </summary>
    public string ConditionsSpecifiquesClient { get; set; }
    public string AfficheFamilles { get; set; }
}
