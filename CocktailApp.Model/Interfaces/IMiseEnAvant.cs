using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "mise_en_avant", Liste des fichiers mis en avant via la procédure de référencement
    /// </summary>
    public interface IMiseEnAvant
    {
		#region Columns Declaration
        /// <summary>
        /// "Code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeEntrepot"
        /// </summary>
        int CodeEntrepot { get; set; }
        /// <summary>
        /// "CodeCategorieProfessionnelle"
        /// </summary>
        int CodeCategorieProfessionnelle { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "CodeClient"
        /// </summary>
        int CodeClient { get; set; }
        /// <summary>
        /// "TypeFichier"
        /// </summary>
        string TypeFichier { get; set; }
        /// <summary>
        /// "CodeFichier"
        /// </summary>
        int CodeFichier { get; set; }
        /// <summary>
        /// "DateDebut"
        /// </summary>
        string DateDebut { get; set; }
        /// <summary>
        /// "DateFin"
        /// </summary>
        string DateFin { get; set; }
        /// <summary>
        /// "Priorite"
        /// </summary>
        int Priorite { get; set; }
        /// <summary>
        /// "Libelle"
        /// </summary>
        string Libelle { get; set; }
        /// <summary>
        /// "Url"
        /// </summary>
        string Url { get; set; }
		#endregion

    }
}
