/*
 * Holds one CommandeDonne row that ties an order line (CodeCommande, CodeLigne) to a
 * quantity-discount code, an article-list code and an article code. An ICommandeDonne can be
 * copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("CommandeDonne")]
public class CommandeDonneEntity : EntityBase, ICommandeDonne
{
    public CommandeDonneEntity()
    {
    }

    /// <summary>
    /// Copies all six interface properties, the key included.
    /// </summary>
    public CommandeDonneEntity(ICommandeDonne commandeDonne)
    {
        Code = commandeDonne.Code;
        CodeCommande = commandeDonne.CodeCommande;
        CodeLigne = commandeDonne.CodeLigne;
        CodeRemiseQuantitative = commandeDonne.CodeRemiseQuantitative;
        CodeListeArticle = commandeDonne.CodeListeArticle;
        CodeArticle = commandeDonne.CodeArticle;
    }

    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    [Indexed]
    public int CodeCommande { get; set; }
    public int CodeLigne { get; set; }
    public int CodeRemiseQuantitative { get; set; }
    public int CodeListeArticle { get; set; }
    public int CodeArticle { get; set; }
}
