/*
 * Stores one row of the CategorieProfessionnelle table per Code, with its Libelle and
 * CodeFraisFacturation. The copy constructor fills it from any ICategorieProfessionnelle, and no
 * index beyond the primary key is declared.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("CategorieProfessionnelle")]
public class CategorieProfessionnelleEntity : EntityBase, ICategorieProfessionnelle
{
    public CategorieProfessionnelleEntity()
    {
    }

    public CategorieProfessionnelleEntity(ICategorieProfessionnelle categorieProfessionnelle)
    {
        Code = categorieProfessionnelle.Code;
        Libelle = categorieProfessionnelle.Libelle;
        CodeFraisFacturation = categorieProfessionnelle.CodeFraisFacturation;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Libelle { get; set; }
    public int CodeFraisFacturation { get; set; }
}
