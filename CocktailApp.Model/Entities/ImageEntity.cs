/*
 * Holds one row of the Image table, which describes an image file by type, file code, extension,
 * order, name and a reference string. An IImage is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Image")]
public class ImageEntity : EntityBase, IImage
{
    public ImageEntity()
    {
    }

    public ImageEntity(IImage image)
    {
        Code = image.Code;
        Type = image.Type;
        CodeFichier = image.CodeFichier;
        Extension = image.Extension;
        Ordre = image.Ordre;
        TsReference = image.TsReference;
        Nom = image.Nom;
    }

    /// <summary>
    /// The key is supplied by the caller, not generated.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Type and CodeFichier are both indexed, so images can be looked up by either column.
    /// </summary>
    [Indexed]
    public string Type { get; set; }
    [Indexed]
    public int CodeFichier { get; set; }
    public string Extension { get; set; }
    public int Ordre { get; set; }
    public string TsReference { get; set; }
    public string Nom { get; set; }
}
