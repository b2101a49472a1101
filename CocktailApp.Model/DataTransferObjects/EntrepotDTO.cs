/*
 * Carries a warehouse (entrepot) between the server's JSON and the app: Json.NET reads and writes
 * only the properties marked with JsonProperty, under the lowercase keys given there. The copy
 * constructor takes any IEntrepot and copies its fields one by one, so the same data can move
 * between this DTO and other IEntrepot types. The parameterless constructor is the one the
 * deserializer calls before it sets the properties.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// With OptIn, a property without JsonProperty is neither read nor written, so a new property
    /// needs its attribute or it silently stays at its default.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EntrepotDTO
        : DTOBase
        , IEntrepot
    {
        public EntrepotDTO() : base() { }

        /// <summary>
        /// A null entrepot throws NullReferenceException on the first read. Every property declared
        /// in this class is assigned here, so a property added to the class must also be added to
        /// this list.
        /// </summary>
        public EntrepotDTO(IEntrepot entrepot)
        {
            this.Code = entrepot.Code;
            this.Siege = entrepot.Siege;
            this.RaisonSociale = entrepot.RaisonSociale;
            this.Nom = entrepot.Nom;
            this.Adresse1 = entrepot.Adresse1;
            this.Adresse2 = entrepot.Adresse2;
            this.CodePostal = entrepot.CodePostal;
            this.Ville = entrepot.Ville;
            this.Telephone = entrepot.Telephone;
            this.Telex = entrepot.Telex;
            this.Fax = entrepot.Fax;
            this.Interlocuteur = entrepot.Interlocuteur;
            this.Capital = entrepot.Capital;
            this.Siren = entrepot.Siren;
            this.Siret = entrepot.Siret;
            this.Ape = entrepot.Ape;
            this.RegistreCommerce = entrepot.RegistreCommerce;
            this.Commentaire = entrepot.Commentaire;
            this.CodeSociete = entrepot.CodeSociete;
            this.LicenceAlcool = entrepot.LicenceAlcool;
            this.LicenceAccise = entrepot.LicenceAccise;
            this.NumeroTva = entrepot.NumeroTva;
            this.AbreviationPays = entrepot.AbreviationPays;
            this.EmailResponsable = entrepot.EmailResponsable;
        }

        [JsonProperty("entcode")]
        public int Code { get; set; }
        [JsonProperty("entsiege")]
        public string Siege { get; set; }
        [JsonProperty("entraisonsociale")]
        public string RaisonSociale { get; set; }
        [JsonProperty("entnom")]
        public string Nom { get; set; }
        [JsonProperty("entadresse1")]
        public string Adresse1 { get; set; }
        [JsonProperty("entadresse2")]
        public string Adresse2 { get; set; }
        [JsonProperty("entcodepostal")]
        public string CodePostal { get; set; }
        [JsonProperty("entville")]
        public string Ville { get; set; }
        [JsonProperty("enttelephone")]
        public string Telephone { get; set; }
        [JsonProperty("enttelex")]
        public string Telex { get; set; }
        [JsonProperty("entfax")]
        public string Fax { get; set; }
        [JsonProperty("entinterlocuteur")]
        public string Interlocuteur { get; set; }
        [JsonProperty("entcapital")]
        public decimal Capital { get; set; }
        [JsonProperty("entsiren")]
        public int Siren { get; set; }
        /// <summary>
        /// This is a long, not an int: a 14-digit Siret such as 12345678900017 is above int's
        /// maximum of 2147483647, while a 9-digit Siren fits in int.
        /// </summary>
        [JsonProperty("entsiret")]
        public long Siret { get; set; }
        [JsonProperty("entape")]
        public string Ape { get; set; }
        [JsonProperty("entregistrecommerce")]
        public string RegistreCommerce { get; set; }
        [JsonProperty("entcommentaire")]
        public string Commentaire { get; set; }
        /// <summary>
        /// This is the one key without the ent prefix, and it is the same key SocieteDTO uses for
        /// its CodeSociete.
        /// </summary>
        [JsonProperty("codesociete")]
        public string CodeSociete { get; set; }
        [JsonProperty("entlicencealcool")]
        public string LicenceAlcool { get; set; }
        [JsonProperty("entlicenceaccise")]
        public string LicenceAccise { get; set; }
        [JsonProperty("entnumerotva")]
        public string NumeroTva { get; set; }
        [JsonProperty("entabreviationpays")]
        public string AbreviationPays { get; set; }
        [JsonProperty("entemailresponsable")]
        public string EmailResponsable { get; set; }
    }
}
