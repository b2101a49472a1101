/*
 * Maps an IEntrepot record to the SQLite table Entrepot, keyed by Code, and turns any IEntrepot
 * into a storable row through the copying constructor.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Entrepot")]
public class EntrepotEntity : EntityBase, IEntrepot
{
    /// <summary>
    /// Needed by sqlite-net, which creates each row with new() when reading query results and then
    /// fills the properties from the columns.
    /// </summary>
    public EntrepotEntity()
    {
    }

    /// <summary>
    /// Copies the members one by one, so a member added to IEntrepot stays at its default until it
    /// is copied here as well; a null argument throws on the first read.
    /// </summary>
    public EntrepotEntity(IEntrepot entrepot)
    {
        Code = entrepot.Code;
        Siege = entrepot.Siege;
        RaisonSociale = entrepot.RaisonSociale;
        Nom = entrepot.Nom;
        Adresse1 = entrepot.Adresse1;
        Adresse2 = entrepot.Adresse2;
        CodePostal = entrepot.CodePostal;
        Ville = entrepot.Ville;
        Telephone = entrepot.Telephone;
        Telex = entrepot.Telex;
        Fax = entrepot.Fax;
        Interlocuteur = entrepot.Interlocuteur;
        Capital = entrepot.Capital;
        Siren = entrepot.Siren;
        Siret = entrepot.Siret;
        Ape = entrepot.Ape;
        RegistreCommerce = entrepot.RegistreCommerce;
        Commentaire = entrepot.Commentaire;
        CodeSociete = entrepot.CodeSociete;
        LicenceAlcool = entrepot.LicenceAlcool;
        LicenceAccise = entrepot.LicenceAccise;
        NumeroTva = entrepot.NumeroTva;
        AbreviationPays = entrepot.AbreviationPays;
        EmailResponsable = entrepot.EmailResponsable;
    }

    /// <summary>
    /// Code has no AutoIncrement, so callers must supply a unique value; a plain insert of an
    /// existing Code fails.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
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
    /// <summary>
    /// The index lets queries that filter on CodeSociete avoid a full table scan.
    /// </summary>
    [Indexed]
    public string CodeSociete { get; set; }
    public string LicenceAlcool { get; set; }
    public string LicenceAccise { get; set; }
    public string NumeroTva { get; set; }
    public string AbreviationPays { get; set; }
    public string EmailResponsable { get; set; }
}
