/*
 * Maps an ICommandeDonne record to and from JSON with Newtonsoft.Json opt-in serialization. The
 * copy constructor copies the six interface values from any implementation.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class CommandeDonneDTO
        : DTOBase
        , ICommandeDonne
    {
        public CommandeDonneDTO() : base() { }

        /// <summary>
        /// Values are copied one by one. A null argument throws NullReferenceException at the first
        /// read.
        /// </summary>
        public CommandeDonneDTO(ICommandeDonne commandeDonne)
        {
            this.Code = commandeDonne.Code;
            this.CodeCommande = commandeDonne.CodeCommande;
            this.CodeLigne = commandeDonne.CodeLigne;
            this.CodeRemiseQuantitative = commandeDonne.CodeRemiseQuantitative;
            this.CodeListeArticle = commandeDonne.CodeListeArticle;
            this.CodeArticle = commandeDonne.CodeArticle;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("cdocodecommande")]
        public int CodeCommande { get; set; }
        [JsonProperty("cdocodeligne")]
        public int CodeLigne { get; set; }
        [JsonProperty("cdocoderemisequantitative")]
        public int CodeRemiseQuantitative { get; set; }
        /// <summary>
        /// lstcode and artcode carry no cdo prefix. artcode is the key CommandeLigneDTO,
        /// ExceptionRemiseDTO, PrixSpecialDTO and PromotionDTO also use.
        /// </summary>
        [JsonProperty("lstcode")]
        public int CodeListeArticle { get; set; }
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
    }
}
