using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "receive_message", Reponse d'un serveur à l'envoi d'un message (aller-retour http)
    /// </summary>
    public interface IReceiveMessage
    {
		#region Columns Declaration
        /// <summary>
        /// "Erreur"
        /// </summary>
        bool Erreur { get; set; }
        /// <summary>
        /// "ErreurHTTP"
        /// </summary>
        int ErreurHTTP { get; set; }
        /// <summary>
        /// "ErreurMessage"
        /// </summary>
        string ErreurMessage { get; set; }
        /// <summary>
        /// "Data"
        /// </summary>
        string Data { get; set; }
        /// <summary>
        /// "DataType"
        /// </summary>
        string DataType { get; set; }
        /// <summary>
        /// "Checksum"
        /// </summary>
        string Checksum { get; set; }
		#endregion

    }
}
