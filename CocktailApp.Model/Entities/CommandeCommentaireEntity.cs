/*
 * Holds one row of the CommandeCommentaire SQLite table, mapped by sqlite-net and linked to an
 * order through CodeCommande. Any ICommandeCommentaire can be turned into this storable type with
 * the copy constructor.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("CommandeCommentaire")]
public class CommandeCommentaireEntity : EntityBase, ICommandeCommentaire
{
    /// <summary>
    /// sqlite-net needs a parameterless constructor to build an instance for each row it reads
    /// back.
    /// </summary>
    public CommandeCommentaireEntity()
    {
    }

    /// <summary>
    /// Copies every interface property, Code included. A null argument throws
    /// NullReferenceException on the first access.
    /// </summary>
    public CommandeCommentaireEntity(ICommandeCommentaire commandeCommentaire)
    {
        Code = commandeCommentaire.Code;
        CodeCommande = commandeCommentaire.CodeCommande;
        Emplacement = commandeCommentaire.Emplacement;
        CodeLigne = commandeCommentaire.CodeLigne;
        ImpressionFacture = commandeCommentaire.ImpressionFacture;
        ImpressionBordereau = commandeCommentaire.ImpressionBordereau;
        ImpressionLivreur = commandeCommentaire.ImpressionLivreur;
        Texte1 = commandeCommentaire.Texte1;
        Texte2 = commandeCommentaire.Texte2;
        Texte3 = commandeCommentaire.Texte3;
    }

    /// <summary>
    /// AutoIncrement lets SQLite generate the key when the row is inserted.
    /// </summary>
    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    /// <summary>
    /// Indexed so that all comments of one order can be found without a full table scan.
    /// </summary>
    [Indexed]
    public int CodeCommande { get; set; }
    public string Emplacement { get; set; }
    public int CodeLigne { get; set; }
    public string ImpressionFacture { get; set; }
    public string ImpressionBordereau { get; set; }
    public string ImpressionLivreur { get; set; }
    public string Texte1 { get; set; }
    public string Texte2 { get; set; }
    public string Texte3 { get; set; }
}
