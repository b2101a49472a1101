/*
 * Attaches up to three text lines to an order at an Emplacement and line code, with
 * ImpressionFacture, ImpressionBordereau and ImpressionLivreur held as separate string flags.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface ICommandeCommentaire
    {
        int Code { get; set; }
        int CodeCommande { get; set; }
        string Emplacement { get; set; }
        int CodeLigne { get; set; }
        string ImpressionFacture { get; set; }
        string ImpressionBordereau { get; set; }
        string ImpressionLivreur { get; set; }
        string Texte1 { get; set; }
        string Texte2 { get; set; }
        string Texte3 { get; set; }
    }
}
