/*
 * Carries one article grouping record to and from JSON. Newtonsoft.Json maps each property to a
 * short lower-case key, and the copy constructor turns any IRegroupementArticle into this shape so
 * it serializes with those keys.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// With OptIn, Newtonsoft.Json reads and writes only members tagged with JsonProperty, so a
    /// property added without that attribute is skipped in both directions. System.Text.Json
    /// ignores these Newtonsoft attributes, so through it the C# property names would be used
    /// instead.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RegroupementArticleDTO
        : DTOBase
        , IRegroupementArticle
    {
        public RegroupementArticleDTO() : base() { }

        public RegroupementArticleDTO(IRegroupementArticle regroupementArticle)
        {
            this.Code = regroupementArticle.Code;
            this.Libelle = regroupementArticle.Libelle;
            this.CodeParent = regroupementArticle.CodeParent;
            this.Ordre = regroupementArticle.Ordre;
            this.Type = regroupementArticle.Type;
            this.CodeArticle = regroupementArticle.CodeArticle;
            // DateDebut and DateFin are copied as plain strings, and no date parsing or format
            // check happens here.
            this.DateDebut = regroupementArticle.DateDebut;
            this.DateFin = regroupementArticle.DateFin;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("rarlibelle")]
        public string Libelle { get; set; }
        [JsonProperty("rarcodeparent")]
        public int CodeParent { get; set; }
        [JsonProperty("rarordre")]
        public int Ordre { get; set; }
        [JsonProperty("rartype")]
        public string Type { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("rardatedebut")]
        public string DateDebut { get; set; }
        [JsonProperty("rardatefin")]
        public string DateFin { get; set; }
    }
}
