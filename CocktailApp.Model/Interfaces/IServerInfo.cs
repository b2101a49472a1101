using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "server_info", Stocke l'URL d'une marketplace internet, champ utilisé pour l'affichage des toasts
    /// </summary>
    public interface IServerInfo
    {
		#region Columns Declaration
        /// <summary>
        /// "ServerHost"
        /// </summary>
        string ServerHost { get; set; }
        /// <summary>
        /// "ServerPort"
        /// </summary>
        string ServerPort { get; set; }
        /// <summary>
        /// "ServerProtocol"
        /// </summary>
        string ServerProtocol { get; set; }
        /// <summary>
        /// "ServerUri"
        /// </summary>
        string ServerUri { get; set; }
        /// <summary>
        /// "CodeSociete"
        /// </summary>
        string CodeSociete { get; set; }
        /// <summary>
        /// "ServerName"
        /// </summary>
        string ServerName { get; set; }
		#endregion

    }
}
