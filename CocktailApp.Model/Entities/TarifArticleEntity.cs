/*
 * Maps TarifArticle rows for sqlite-net, keyed by Code and indexed on CodeArticle and CodeTarif;
 * the second constructor copies the ten values of an ITarifArticle.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("TarifArticle")]
public class TarifArticleEntity : EntityBase, ITarifArticle
{
    public TarifArticleEntity()
    {
    }

    public TarifArticleEntity(ITarifArticle tarifArticle)
    {
        Code = tarifArticle.Code;
        CodeArticle = tarifArticle.CodeArticle;
        CodeTarif = tarifArticle.CodeTarif;
        AnneeFutur = tarifArticle.AnneeFutur;
        MoisFutur = tarifArticle.MoisFutur;
        JourFutur = tarifArticle.JourFutur;
        PrixVenteHTVigueur = tarifArticle.PrixVenteHTVigueur;
        PrixVenteTTCVigueur = tarifArticle.PrixVenteTTCVigueur;
        PrixVenteHTFutur = tarifArticle.PrixVenteHTFutur;
        PrixVenteTTCFutur = tarifArticle.PrixVenteTTCFutur;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Two separate single-column indexes, not one composite index, so a lookup on both CodeArticle
    /// and CodeTarif usually uses one of them, and nothing stops duplicate pairs.
    /// </summary>
    [Indexed]
    public int CodeArticle { get; set; }
    [Indexed]
    public int CodeTarif { get; set; }
    public int AnneeFutur { get; set; }
    public int MoisFutur { get; set; }
    public int JourFutur { get; set; }
    /// <summary>
    /// HT and TTC prices are stored side by side; no relation between them is computed here.
    /// </summary>
    public decimal PrixVenteHTVigueur { get; set; }
    public decimal PrixVenteTTCVigueur { get; set; }
    public decimal PrixVenteHTFutur { get; set; }
    public decimal PrixVenteTTCFutur { get; set; }
}
