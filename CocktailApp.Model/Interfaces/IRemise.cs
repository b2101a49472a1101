using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "remise", **doublon (car la table remise a été crée suite à une evolution)
    /// </summary>
    public interface IRemise
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
        /// <summary>
        /// "TypeRemise"
        /// </summary>
        string TypeRemise { get; set; }
        /// <summary>
        /// "CodeArticle"
        /// </summary>
        int CodeArticle { get; set; }
        /// <summary>
        /// "CodeFamille"
        /// </summary>
        int CodeFamille { get; set; }
        /// <summary>
        /// "CodeRegroupementFamille"
        /// </summary>
        int CodeRegroupementFamille { get; set; }
        /// <summary>
        /// "CodeCategorieProfessionnelle"
        /// </summary>
        int CodeCategorieProfessionnelle { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "PourcentageVigeur"
        /// </summary>
        decimal PourcentageVigeur { get; set; }
        /// <summary>
        /// "PourcentageFutur"
        /// </summary>
        decimal PourcentageFutur { get; set; }
        /// <summary>
        /// "MontantVigueur"
        /// </summary>
        decimal MontantVigueur { get; set; }
        /// <summary>
        /// "MontantFutur"
        /// </summary>
        decimal MontantFutur { get; set; }
        /// <summary>
        /// "AnneeFutur"
        /// </summary>
        int AnneeFutur { get; set; }
        /// <summary>
        /// "MoisFutur"
        /// </summary>
        int MoisFutur { get; set; }
        /// <summary>
        /// "JourFutur"
        /// </summary>
        int JourFutur { get; set; }
        /// <summary>
        /// "AnneeDebut"
        /// </summary>
        int AnneeDebut { get; set; }
        /// <summary>
        /// "MoisDebut"
        /// </summary>
        int MoisDebut { get; set; }
        /// <summary>
        /// "JourDebut"
        /// </summary>
        int JourDebut { get; set; }
        /// <summary>
        /// "AnneeFin"
        /// </summary>
        int AnneeFin { get; set; }
        /// <summary>
        /// "MoisFin"
        /// </summary>
        int MoisFin { get; set; }
        /// <summary>
        /// "JourFin"
        /// </summary>
        int JourFin { get; set; }
		#endregion

    }
}
