/*
 * Maps Famille table rows and copies all three IFamille properties. Code is a primary key that the
 * caller supplies. CodeRgptFamille has an index that is not unique, so many rows can share one
 * value.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Famille")]
public class FamilleEntity : EntityBase, IFamille
{
    public FamilleEntity()
    {
    }

    public FamilleEntity(IFamille famille)
    {
        Code = famille.Code;
        Libelle = famille.Libelle;
        CodeRgptFamille = famille.CodeRgptFamille;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    [Indexed]
    public int CodeRgptFamille { get; set; }
}
