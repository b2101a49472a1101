using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "send_message", Message envoyé à un serveur (aller-retour http)
    /// </summary>
    public interface ISendMessage
    {
		#region Columns Declaration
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
