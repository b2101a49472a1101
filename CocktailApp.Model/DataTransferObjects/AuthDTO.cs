/*
 * Holds, under mostly aut-prefixed JSON keys, a token string, the list of client codes allowed, a
 * theme code, a tariff code and a set of string switches. The copy constructor copies all fifteen
 * members of an IAuth. With OptIn serialization only keyed properties are read or written.
 * CodeTarif uses tarcode, the same key as ClientDTO's CodeTarif.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class AuthDTO
        : DTOBase
        , IAuth
    {
        public AuthDTO() : base() { }

        public AuthDTO(IAuth auth)
        {
            this.Token = auth.Token;
            // The enumerable from auth is assigned as it is, not turned into a list; if it is
            // lazy, each reader enumerates it again.
            this.CodesClientsAutorises = auth.CodesClientsAutorises;
            this.AutorisationChoixUnite = auth.AutorisationChoixUnite;
            this.AutorisationAffichageTarif = auth.AutorisationAffichageTarif;
            this.DeviceId = auth.DeviceId;
            this.AutoriseChangeMotdePasse = auth.AutoriseChangeMotdePasse;
            this.AfficheArticlesT = auth.AfficheArticlesT;
            this.CodeTheme = auth.CodeTheme;
            this.CodeTarif = auth.CodeTarif;
            this.AffichagePanier = auth.AffichagePanier;
            this.AutorisationFactures = auth.AutorisationFactures;
            this.UrlCatalogueExterne = auth.UrlCatalogueExterne;
            this.CatalogueExterneTelechargeable = auth.CatalogueExterneTelechargeable;
            this.CommandeImmediate = auth.CommandeImmediate;
            this.TriRegroupements = auth.TriRegroupements;
        }

        [JsonProperty("auttoken")]
        public string Token { get; set; }
        /// <summary>
        /// Newtonsoft.Json fills this IEnumerable&lt;int&gt; with a List&lt;int&gt; it creates from
        /// the JSON array. A missing key leaves it null, so check for null before enumerating.
        /// </summary>
        [JsonProperty("autcodesclientsautorises")]
        public IEnumerable<int> CodesClientsAutorises { get; set; }
        /// <summary>
        /// The autorisation and display fields from here down are strings, not bools; this class
        /// gives no meaning to their values, so the code that reads them decides how to compare
        /// them.
        /// </summary>
        [JsonProperty("autautorisationchoixunite")]
        public string AutorisationChoixUnite { get; set; }
        [JsonProperty("autautorisationaffichagetarif")]
        public string AutorisationAffichageTarif { get; set; }
        [JsonProperty("autdeviceid")]
        public string DeviceId { get; set; }
        [JsonProperty("autautorisechangemotdepasse")]
        public string AutoriseChangeMotdePasse { get; set; }
        [JsonProperty("autaffichearticlest")]
        public string AfficheArticlesT { get; set; }
        /// <summary>
        /// CodeTheme and CodeTarif are ints, so a JSON null for either makes deserialization throw.
        /// </summary>
        [JsonProperty("autcodetheme")]
        public int CodeTheme { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        [JsonProperty("autaffichagepanier")]
        public string AffichagePanier { get; set; }
        [JsonProperty("autautorisationfactures")]
        public string AutorisationFactures { get; set; }
        [JsonProperty("auturlcatalogueexterne")]
        public string UrlCatalogueExterne { get; set; }
        [JsonProperty("autcatalogueexternetelechargeable")]
        public string CatalogueExterneTelechargeable { get; set; }
        [JsonProperty("autcommandeimmediate")]
        public string CommandeImmediate { get; set; }
        [JsonProperty("auttriregroupements")]
        public string TriRegroupements { get; set; }
    }
}
