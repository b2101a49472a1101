/*
 * Stores a company in the phone's SQLite database through sqlite-net: the class maps to table
 * Societe, keyed by Code, with an index on CodeSociete. It takes the same ISociete shape as
 * SocieteDTO, so its copy constructor can turn a company read from the server into a row and the
 * DTO can be built back from a row. sqlite-net uses the parameterless constructor when it
 * materialises rows it reads.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Societe")]
public class SocieteEntity : EntityBase, ISociete
{
    /// <summary>
    /// sqlite-net needs this constructor: it creates each row object empty and then sets its
    /// columns.
    /// </summary>
    public SocieteEntity()
    {
    }

    public SocieteEntity(ISociete societe)
    {
        Code = societe.Code;
        CodeSociete = societe.CodeSociete;
        Siege = societe.Siege;
        RaisonSociale = societe.RaisonSociale;
        Nom = societe.Nom;
        Adresse1 = societe.Adresse1;
        Adresse2 = societe.Adresse2;
        CodePostal = societe.CodePostal;
        Ville = societe.Ville;
        Telephone = societe.Telephone;
        Telex = societe.Telex;
        Fax = societe.Fax;
        Interlocuteur = societe.Interlocuteur;
        Capital = societe.Capital;
        Siren = societe.Siren;
        Siret = societe.Siret;
        Ape = societe.Ape;
        RegistreCommerce = societe.RegistreCommerce;
        Commentaire = societe.Commentaire;
        NumeroAssujetti = societe.NumeroAssujetti;
        LogoFacture = societe.LogoFacture;
        LicenceAlcool = societe.LicenceAlcool;
        IdentifiantEuropeen = societe.IdentifiantEuropeen;
        AbreviationPays = societe.AbreviationPays;
        Url = societe.Url;
        UrlSiteMarchand = societe.UrlSiteMarchand;
        TelephonePortable = societe.TelephonePortable;
        Email = societe.Email;
    }

    /// <summary>
    /// Code is the table's key, so inserting a second row with the same Code fails with a
    /// constraint error in sqlite-net's Insert.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// This is an ordinary index, not a unique one: several rows may share a CodeSociete, and
    /// lookups by it avoid a full table scan.
    /// </summary>
    [Indexed]
    public string CodeSociete { get; set; }
    public string Siege { get; set; }
    public string RaisonSociale { get; set; }
    public string Nom { get; set; }
    public string Adresse1 { get; set; }
    public string Adresse2 { get; set; }
    public string CodePostal { get; set; }
    public string Ville { get; set; }
    public string Telephone { get; set; }
    public string Telex { get; set; }
    public string Fax { get; set; }
    public string Interlocuteur { get; set; }
    public decimal Capital { get; set; }
    public int Siren { get; set; }
    public long Siret { get; set; }
    public string Ape { get; set; }
    public string RegistreCommerce { get; set; }
    public string Commentaire { get; set; }
    public string NumeroAssujetti { get; set; }
    public string LogoFacture { get; set; }
    public string LicenceAlcool { get; set; }
    public string IdentifiantEuropeen { get; set; }
    public string AbreviationPays { get; set; }
    public string Url { get; set; }
    public string UrlSiteMarchand { get; set; }
    public string TelephonePortable { get; set; }
    public string Email { get; set; }
}
