/*
 * Holds the descriptive text attached to one article, which it names through CodeArticle under the
 * artcode key: technical and tasting specifications, a hashtag string and two commercial
 * designations. The copy constructor takes all seven members from any IArticleSpecification.
 * Because serialization is OptIn, only the keyed properties are written.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ArticleSpecificationDTO
        : DTOBase
        , IArticleSpecification
    {
        public ArticleSpecificationDTO() : base() { }

        public ArticleSpecificationDTO(IArticleSpecification articleSpecification)
        {
            this.Code = articleSpecification.Code;
            this.SpecificationTechnique = articleSpecification.SpecificationTechnique;
            this.SpecificationDegustation = articleSpecification.SpecificationDegustation;
            this.CodeArticle = articleSpecification.CodeArticle;
            this.Hashtag = articleSpecification.Hashtag;
            this.DesignationCommerciale1 = articleSpecification.DesignationCommerciale1;
            this.DesignationCommerciale2 = articleSpecification.DesignationCommerciale2;
        }

        /// <summary>
        /// code is this record's own key; the article it describes is held in CodeArticle.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("aspspecificationtechnique")]
        public string SpecificationTechnique { get; set; }
        [JsonProperty("aspspecificationdegustation")]
        public string SpecificationDegustation { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("asphashtag")]
        public string Hashtag { get; set; }
        [JsonProperty("aspdesignationcommerciale1")]
        public string DesignationCommerciale1 { get; set; }
        [JsonProperty("aspdesignationcommerciale2")]
        public string DesignationCommerciale2 { get; set; }
    }
}
