using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "societe", **doublon (car la table societe a été crée suite à une evolution)
    /// </summary>
    public interface ISociete
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeSociete"
        /// </summary>
        string CodeSociete { get; set; }
        /// <summary>
        /// "Siege"
        /// </summary>
        string Siege { get; set; }
        /// <summary>
        /// "RaisonSociale"
        /// </summary>
        string RaisonSociale { get; set; }
        /// <summary>
        /// "Nom"
        /// </summary>
        string Nom { get; set; }
        /// <summary>
        /// "Adresse1"
        /// </summary>
        string Adresse1 { get; set; }
        /// <summary>
        /// "Adresse2"
        /// </summary>
        string Adresse2 { get; set; }
        /// <summary>
        /// "CodePostal"
        /// </summary>
        string CodePostal { get; set; }
        /// <summary>
        /// "Ville"
        /// </summary>
        string Ville { get; set; }
        /// <summary>
        /// "Telephone"
        /// </summary>
        string Telephone { get; set; }
        /// <summary>
        /// "Telex"
        /// </summary>
        string Telex { get; set; }
        /// <summary>
        /// "Fax"
        /// </summary>
        string Fax { get; set; }
        /// <summary>
        /// "Interlocuteur"
        /// </summary>
        string Interlocuteur { get; set; }
        /// <summary>
        /// "Capital"
        /// </summary>
        decimal Capital { get; set; }
        /// <summary>
        /// "Siren"
        /// </summary>
        int Siren { get; set; }
        /// <summary>
        /// "Siret"
        /// </summary>
        long Siret { get; set; }
        /// <summary>
        /// "Ape"
        /// </summary>
        string Ape { get; set; }
        /// <summary>
        /// "RegistreCommerce"
        /// </summary>
        string RegistreCommerce { get; set; }
        /// <summary>
        /// "Commentaire"
        /// </summary>
        string Commentaire { get; set; }
        /// <summary>
        /// "NumeroAssujetti"
        /// </summary>
        string NumeroAssujetti { get; set; }
        /// <summary>
        /// "LogoFacture"
        /// </summary>
        string LogoFacture { get; set; }
        /// <summary>
        /// "LicenceAlcool"
        /// </summary>
        string LicenceAlcool { get; set; }
        /// <summary>
        /// "IdentifiantEuropeen"
        /// </summary>
        string IdentifiantEuropeen { get; set; }
        /// <summary>
        /// "AbreviationPays"
        /// </summary>
        string AbreviationPays { get; set; }
        /// <summary>
        /// "Url"
        /// </summary>
        string Url { get; set; }
        /// <summary>
        /// "UrlSiteMarchand"
        /// </summary>
        string UrlSiteMarchand { get; set; }
        /// <summary>
        /// "TelephonePortable"
        /// </summary>
        string TelephonePortable { get; set; }
        /// <summary>
        /// "Email"
        /// </summary>
        string Email { get; set; }
		#endregion

    }
}
