/*
 * Serializes one article suggestion running from CodeArticleOrigine to CodeArticleDestination,
 * tied to a client code and a category code, with a TypeSuggestion string. Only [JsonProperty]
 * members are read or written.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleSuggereDTO
        : DTOBase
        , IArticleSuggere
    {
        public ArticleSuggereDTO() : base() { }

        public ArticleSuggereDTO(IArticleSuggere articleSuggere)
        {
            this.Code = articleSuggere.Code;
            this.CodeClient = articleSuggere.CodeClient;
            this.CodeCategorieProfessionnelle = articleSuggere.CodeCategorieProfessionnelle;
            this.CodeArticleOrigine = articleSuggere.CodeArticleOrigine;
            this.CodeArticleDestination = articleSuggere.CodeArticleDestination;
            this.TypeSuggestion = articleSuggere.TypeSuggestion;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        /// <summary>
        /// cprcode is also the key CategorieProfessionnelleDTO uses for its Code and ClientDTO uses
        /// for CodeCategorieProfessionnelle.
        /// </summary>
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
        /// <summary>
        /// Both article codes use asu- keys instead of artcode, so that two article codes can sit
        /// in one JSON object.
        /// </summary>
        [JsonProperty("asucodearticleorigine")]
        public int CodeArticleOrigine { get; set; }
        [JsonProperty("asucodearticledestination")]
        public int CodeArticleDestination { get; set; }
        [JsonProperty("asutypesuggestion")]
        public string TypeSuggestion { get; set; }
    }
}
