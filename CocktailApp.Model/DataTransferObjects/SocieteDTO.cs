/*
 * Carries a company (societe) between the server's JSON and the app: Json.NET reads and writes
 * only the properties marked with JsonProperty, under the keys given there, most of them with the
 * soc prefix. The copy constructor builds the DTO from any ISociete, such as a SocieteEntity read
 * from the phone's database. The parameterless constructor serves the deserializer.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// With OptIn, a JSON key not named in a JsonProperty is ignored on reading, and a missing key
    /// leaves its property at the default: null for strings, 0 for numbers.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SocieteDTO
        : DTOBase
        , ISociete
    {
        public SocieteDTO() : base() { }

        /// <summary>
        /// Copies every property declared below from the source, one assignment each, and a null
        /// societe throws on the first read. The copy is shallow, but each value is a string or a
        /// number, so nothing mutable is shared.
        /// </summary>
        public SocieteDTO(ISociete societe)
        {
            this.Code = societe.Code;
            this.CodeSociete = societe.CodeSociete;
            this.Siege = societe.Siege;
            this.RaisonSociale = societe.RaisonSociale;
            this.Nom = societe.Nom;
            this.Adresse1 = societe.Adresse1;
            this.Adresse2 = societe.Adresse2;
            this.CodePostal = societe.CodePostal;
            this.Ville = societe.Ville;
            this.Telephone = societe.Telephone;
            this.Telex = societe.Telex;
            this.Fax = societe.Fax;
            this.Interlocuteur = societe.Interlocuteur;
            this.Capital = societe.Capital;
            this.Siren = societe.Siren;
            this.Siret = societe.Siret;
            this.Ape = societe.Ape;
            this.RegistreCommerce = societe.RegistreCommerce;
            this.Commentaire = societe.Commentaire;
            this.NumeroAssujetti = societe.NumeroAssujetti;
            this.LogoFacture = societe.LogoFacture;
            this.LicenceAlcool = societe.LicenceAlcool;
            this.IdentifiantEuropeen = societe.IdentifiantEuropeen;
            this.AbreviationPays = societe.AbreviationPays;
            this.Url = societe.Url;
            this.UrlSiteMarchand = societe.UrlSiteMarchand;
            this.TelephonePortable = societe.TelephonePortable;
            this.Email = societe.Email;
        }

        /// <summary>
        /// code and codesociete are the only keys without the soc prefix, and codesociete is the
        /// key EntrepotDTO also uses.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("codesociete")]
        public string CodeSociete { get; set; }
        [JsonProperty("socsiege")]
        public string Siege { get; set; }
        [JsonProperty("socraisonsociale")]
        public string RaisonSociale { get; set; }
        [JsonProperty("socnom")]
        public string Nom { get; set; }
        [JsonProperty("socadresse1")]
        public string Adresse1 { get; set; }
        [JsonProperty("socadresse2")]
        public string Adresse2 { get; set; }
        [JsonProperty("soccodepostal")]
        public string CodePostal { get; set; }
        [JsonProperty("socville")]
        public string Ville { get; set; }
        [JsonProperty("soctelephone")]
        public string Telephone { get; set; }
        [JsonProperty("soctelex")]
        public string Telex { get; set; }
        [JsonProperty("socfax")]
        public string Fax { get; set; }
        [JsonProperty("socinterlocuteur")]
        public string Interlocuteur { get; set; }
        /// <summary>
        /// This is a decimal, so an amount read from JSON keeps its decimal digits exactly instead
        /// of going through binary floating point.
        /// </summary>
        [JsonProperty("soccapital")]
        public decimal Capital { get; set; }
        [JsonProperty("socsiren")]
        public int Siren { get; set; }
        /// <summary>
        /// Held as a long because a 14-digit Siret (for example 12345678900017) does not fit in
        /// int, whose maximum is 2147483647.
        /// </summary>
        [JsonProperty("socsiret")]
        public long Siret { get; set; }
        [JsonProperty("socape")]
        public string Ape { get; set; }
        [JsonProperty("socregistrecommerce")]
        public string RegistreCommerce { get; set; }
        [JsonProperty("soccommentaire")]
        public string Commentaire { get; set; }
        [JsonProperty("socnumeroassujetti")]
        public string NumeroAssujetti { get; set; }
        [JsonProperty("soclogofacture")]
        public string LogoFacture { get; set; }
        [JsonProperty("soclicencealcool")]
        public string LicenceAlcool { get; set; }
        [JsonProperty("socidentifianteuropeen")]
        public string IdentifiantEuropeen { get; set; }
        [JsonProperty("socabreviationpays")]
        public string AbreviationPays { get; set; }
        [JsonProperty("socurl")]
        public string Url { get; set; }
        [JsonProperty("socurlsitemarchand")]
        public string UrlSiteMarchand { get; set; }
        [JsonProperty("soctelephoneportable")]
        public string TelephonePortable { get; set; }
        [JsonProperty("socemail")]
        public string Email { get; set; }
    }
}
