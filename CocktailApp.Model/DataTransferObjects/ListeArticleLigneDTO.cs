/*
 * Maps an IListeArticleLigne to and from JSON under opt-in serialization. It carries a row Code, a
 * list code, a Rang and six further int codes. The copy constructor copies all nine int members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ListeArticleLigneDTO : DTOBase, IListeArticleLigne
    {
        public ListeArticleLigneDTO()
        { }

        public ListeArticleLigneDTO(IListeArticleLigne listeArticleLigne)
        {
            Code = listeArticleLigne.Code;
            CodeListeArticle = listeArticleLigne.CodeListeArticle;
            Rang = listeArticleLigne.Rang;
            CodeArticle = listeArticleLigne.CodeArticle;
            CodeFamille = listeArticleLigne.CodeFamille;
            CodeRegroupementFamille = listeArticleLigne.CodeRegroupementFamille;
            CodeFournisseur = listeArticleLigne.CodeFournisseur;
            CodeRegroupementBoissons = listeArticleLigne.CodeRegroupementBoissons;
            CodeCouleur = listeArticleLigne.CodeCouleur;
        }

        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Uses the key lstcode, the same key under which ListeArticleDTO writes its own Code.
        /// </summary>
        [JsonProperty("lstcode")]
        public int CodeListeArticle { get; set; }

        /// <summary>
        /// Rang is stored exactly as given; this class neither sorts by it nor keeps it unique.
        /// </summary>
        [JsonProperty("lstrang")]
        public int Rang { get; set; }

        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }

        /// <summary>
        /// This and the codes that follow are plain ints, each defaulting to 0 when its key is
        /// missing from incoming JSON.
        /// </summary>
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }

        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }

        [JsonProperty("foucode")]
        public int CodeFournisseur { get; set; }

        [JsonProperty("rvicode")]
        public int CodeRegroupementBoissons { get; set; }

        [JsonProperty("coucode")]
        public int CodeCouleur { get; set; }
    }
}
