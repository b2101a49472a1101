using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "horaire", Horaire d'une marketplace, telephone et adresse de fax etant gérés avec l'entité Societe
    /// </summary>
    public interface IHoraire
    {
		#region Columns Declaration
        /// <summary>
        /// "Jour"
        /// </summary>
        string Jour { get; set; }
        /// <summary>
        /// "Heure"
        /// </summary>
        string Heure { get; set; }
		#endregion

    }
}
