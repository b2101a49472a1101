/*
 * Declares a contract made only of read-write properties describing an entity: a numeric code,
 * name and address strings, contact numbers, capital and registration values. Implementers supply
 * the storage, and no methods are required.
 */
namespace CocktailApp.Model.Interfaces
{
    public interface IEntrepot
    {
        int Code { get; set; }
        string Siege { get; set; }
        string RaisonSociale { get; set; }
        string Nom { get; set; }
        string Adresse1 { get; set; }
        string Adresse2 { get; set; }
        string CodePostal { get; set; }
        string Ville { get; set; }
        string Telephone { get; set; }
        string Telex { get; set; }
        string Fax { get; set; }
        string Interlocuteur { get; set; }
        /// <summary>
        /// Capital is decimal, so amounts keep exact base-10 digits instead of binary
        /// floating-point approximations.
        /// </summary>
        decimal Capital { get; set; }
        int Siren { get; set; }
        /// <summary>
        /// Siret is long while Siren is int, so Siret can hold values above int's 2,147,483,647
        /// maximum, such as 14-digit numbers.
        /// </summary>
        long Siret { get; set; }
        string Ape { get; set; }
        string RegistreCommerce { get; set; }
        string Commentaire { get; set; }
        string CodeSociete { get; set; }
        string LicenceAlcool { get; set; }
        string LicenceAccise { get; set; }
        string NumeroTva { get; set; }
        string AbreviationPays { get; set; }
        string EmailResponsable { get; set; }
    }
}
