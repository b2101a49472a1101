/*
 * Maps RemiseQuantitativeCumul rows for sqlite-net, keyed by Code, with Quantite as a decimal; the
 * second constructor copies four values from an IRemiseQuantitativeCumul.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("RemiseQuantitativeCumul")]
public class RemiseQuantitativeCumulEntity : EntityBase, IRemiseQuantitativeCumul
{
    public RemiseQuantitativeCumulEntity()
    {
    }

    public RemiseQuantitativeCumulEntity(IRemiseQuantitativeCumul remiseQuantitativeCumul)
    {
        Code = remiseQuantitativeCumul.Code;
        CodeClient = remiseQuantitativeCumul.CodeClient;
        CodeRemiseQuantitative = remiseQuantitativeCumul.CodeRemiseQuantitative;
        Quantite = remiseQuantitativeCumul.Quantite;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Non-unique index; nothing makes the pair of CodeClient and CodeRemiseQuantitative unique.
    /// </summary>
    [Indexed]
    public int CodeClient { get; set; }
    public int CodeRemiseQuantitative { get; set; }
    public decimal Quantite { get; set; }
}
