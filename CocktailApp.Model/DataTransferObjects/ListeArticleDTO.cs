/*
 * Maps an IListeArticle's Code, Libelle and Type to the JSON keys lstcode, lstlibe and lsttype,
 * copying all three from any IListeArticle; ListeArticleLigneDTO uses the same lstcode key for
 * CodeListeArticle.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ListeArticleDTO : DTOBase, IListeArticle
    {
        public ListeArticleDTO()
        { }

        public ListeArticleDTO(IListeArticle listeArticle)
        {
            Code = listeArticle.Code;
            Libelle = listeArticle.Libelle;
            Type = listeArticle.Type;
        }

        [JsonProperty("lstcode")]
        public int Code { get; set; }

        [JsonProperty("lstlibe")]
        public string Libelle { get; set; }

        [JsonProperty("lsttype")]
        public string Type { get; set; }
    }
}
