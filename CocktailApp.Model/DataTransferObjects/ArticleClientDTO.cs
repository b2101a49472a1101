/*
 * Carries one link between a client and an article as JSON, together with the family, grouping and
 * supplier codes for that link. Only properties marked [JsonProperty] are read or written, each
 * under its short key. The copy constructor turns any IArticleClient into this serializable form.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleClientDTO
        : DTOBase
        , IArticleClient
    {
        public ArticleClientDTO() : base() { }

        /// <summary>
        /// Copies the members field by field; a null articleClient makes the first access throw
        /// NullReferenceException.
        /// </summary>
        public ArticleClientDTO(IArticleClient articleClient)
        {
            this.Code = articleClient.Code;
            this.CodeClient = articleClient.CodeClient;
            this.CodeRegroupementFamille = articleClient.CodeRegroupementFamille;
            this.CodeFamille = articleClient.CodeFamille;
            this.CodeRegroupementBoissons = articleClient.CodeRegroupementBoissons;
            this.CodeFournisseur = articleClient.CodeFournisseur;
            this.CodeArticle = articleClient.CodeArticle;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        [JsonProperty("rvicode")]
        public int CodeRegroupementBoissons { get; set; }
        [JsonProperty("foucode")]
        public int CodeFournisseur { get; set; }
        /// <summary>
        /// This is the same artcode key that ArticleDTO uses for its own Code.
        /// </summary>
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
    }
}
