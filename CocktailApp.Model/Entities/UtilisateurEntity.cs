/*
 * Holds one row of the sqlite-net table "Utilisateur": server connection details, account
 * identifiers and a set of per-user options, each stored as a simple column. The parameterless
 * constructor serves sqlite-net when it reads rows back. The second constructor copies each of the
 * 30 properties declared in this class from any IUtilisateur, including Code, so the copy keeps
 * the same row key. Nothing is validated or converted on the way.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Utilisateur")]
public class UtilisateurEntity : EntityBase, IUtilisateur
{
    public UtilisateurEntity()
    {
    }

    /// <summary>
    /// Copies field by field with no check on the argument, so a null IUtilisateur throws
    /// NullReferenceException on the first assignment. A property added to the class but not copied
    /// here keeps its default in every copy.
    /// </summary>
    public UtilisateurEntity(IUtilisateur utilisateur)
    {
        Code = utilisateur.Code;
        ServerHost = utilisateur.ServerHost;
        ServerPort = utilisateur.ServerPort;
        ServerProtocol = utilisateur.ServerProtocol;
        ServerUri = utilisateur.ServerUri;
        CodeSociete = utilisateur.CodeSociete;
        Email = utilisateur.Email;
        Password = utilisateur.Password;
        DernierCodeClient = utilisateur.DernierCodeClient;
        ImprimanteTicket = utilisateur.ImprimanteTicket;
        PremiereConnexion = utilisateur.PremiereConnexion;
        ServerName = utilisateur.ServerName;
        DernierLogin = utilisateur.DernierLogin;
        CodesClientsAutorises = utilisateur.CodesClientsAutorises;
        AutorisationChoixUnite = utilisateur.AutorisationChoixUnite;
        AutorisationAffichageTarif = utilisateur.AutorisationAffichageTarif;
        DeviceId = utilisateur.DeviceId;
        AutoriseChangeMotdePasse = utilisateur.AutoriseChangeMotdePasse;
        AfficheArticlesT = utilisateur.AfficheArticlesT;
        CodeTheme = utilisateur.CodeTheme;
        ModeDemo = utilisateur.ModeDemo;
        CodeTarif = utilisateur.CodeTarif;
        AffichagePanier = utilisateur.AffichagePanier;
        AutorisationFactures = utilisateur.AutorisationFactures;
        UrlCatalogueExterne = utilisateur.UrlCatalogueExterne;
        CatalogueExterneTelechargeable = utilisateur.CatalogueExterneTelechargeable;
        CommandeImmediate = utilisateur.CommandeImmediate;
        AppCenterUUID = utilisateur.AppCenterUUID;
        OneSignalPlayerID = utilisateur.OneSignalPlayerID;
        TriRegroupements = utilisateur.TriRegroupements;
    }

    [PrimaryKey, AutoIncrement]
    public int Code { get; set; }
    public string ServerHost { get; set; }
    /// <summary>
    /// The port is a string rather than a number, so it is stored and copied as text with no range
    /// check.
    /// </summary>
    public string ServerPort { get; set; }
    public string ServerProtocol { get; set; }
    public string ServerUri { get; set; }
    public string CodeSociete { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    /// <summary>
    /// DernierCodeClient, CodeTheme and CodeTarif are plain ints, so an unset value is 0, never
    /// null.
    /// </summary>
    public int DernierCodeClient { get; set; }
    public string ImprimanteTicket { get; set; }
    public bool PremiereConnexion { get; set; }
    public string ServerName { get; set; }
    public string DernierLogin { get; set; }
    /// <summary>
    /// Several options from here down, such as the Autorisation columns, are strings rather than
    /// bools. Any reader must interpret the stored text, and a null copied from the source stays
    /// null.
    /// </summary>
    public string CodesClientsAutorises { get; set; }
    public string AutorisationChoixUnite { get; set; }
    public string AutorisationAffichageTarif { get; set; }
    public string DeviceId { get; set; }
    public string AutoriseChangeMotdePasse { get; set; }
    public string AfficheArticlesT { get; set; }
    public int CodeTheme { get; set; }
    public bool ModeDemo { get; set; }
    public int CodeTarif { get; set; }
    public string AffichagePanier { get; set; }
    public string AutorisationFactures { get; set; }
    public string UrlCatalogueExterne { get; set; }
    public string CatalogueExterneTelechargeable { get; set; }
    public string CommandeImmediate { get; set; }
    public string AppCenterUUID { get; set; }
    public string OneSignalPlayerID { get; set; }
    public string TriRegroupements { get; set; }
}
