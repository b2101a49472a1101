using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "utilisateur", Enregistrement des paramètres d'utilisateurs (généralement un seul enregistrement, mais cocktailapp fonctionnant également avec plusieurs utilisateurs, on souhaite pouvoir gérer plusieurs comptes sur un même device)
    /// </summary>
    public interface IUtilisateur
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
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
        /// "Email"
        /// </summary>
        string Email { get; set; }
        /// <summary>
        /// "Password"
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// "DernierCodeClient"
        /// </summary>
        int DernierCodeClient { get; set; }
        /// <summary>
        /// "ImprimanteTicket"
        /// </summary>
        string ImprimanteTicket { get; set; }
        /// <summary>
        /// "PremiereConnexion"
        /// </summary>
        bool PremiereConnexion { get; set; }
        /// <summary>
        /// "ServerName"
        /// </summary>
        string ServerName { get; set; }
        /// <summary>
        /// "DernierLogin"
        /// </summary>
        string DernierLogin { get; set; }
        /// <summary>
        /// "CodesClientsAutorises"
        /// </summary>
        string CodesClientsAutorises { get; set; }
        /// <summary>
        /// "AutorisationChoixUnite"
        /// </summary>
        string AutorisationChoixUnite { get; set; }
        /// <summary>
        /// "AutorisationAffichageTarif"
        /// </summary>
        string AutorisationAffichageTarif { get; set; }
        /// <summary>
        /// "DeviceId"
        /// </summary>
        string DeviceId { get; set; }
        /// <summary>
        /// "AutoriseChangeMotdePasse"
        /// </summary>
        string AutoriseChangeMotdePasse { get; set; }
        /// <summary>
        /// "AfficheArticlesT"
        /// </summary>
        string AfficheArticlesT { get; set; }
        /// <summary>
        /// "CodeTheme"
        /// </summary>
        int CodeTheme { get; set; }
        /// <summary>
        /// "ModeDemo"
        /// </summary>
        bool ModeDemo { get; set; }
        /// <summary>
        /// "CodeTarif"
        /// </summary>
        int CodeTarif { get; set; }
        /// <summary>
        /// "AffichagePanier"
        /// </summary>
        string AffichagePanier { get; set; }
        /// <summary>
        /// "AutorisationFactures"
        /// </summary>
        string AutorisationFactures { get; set; }
        /// <summary>
        /// "UrlCatalogueExterne"
        /// </summary>
        string UrlCatalogueExterne { get; set; }
        /// <summary>
        /// "CatalogueExterneTelechargeable"
        /// </summary>
        string CatalogueExterneTelechargeable { get; set; }
        /// <summary>
        /// "CommandeImmediate"
        /// </summary>
        string CommandeImmediate { get; set; }
        /// <summary>
        /// "AppCenterUUID"
        /// </summary>
        string AppCenterUUID { get; set; }
        /// <summary>
        /// "OneSignalPlayerID"
        /// </summary>
        string OneSignalPlayerID { get; set; }
        /// <summary>
        /// "TriRegroupements"
        /// </summary>
        string TriRegroupements { get; set; }
		#endregion

    }
}
