/*
 * Carries one cumulative quantity record linked to a client and to a quantity discount, mapped to
 * JSON keys by Newtonsoft.Json and copyable from any IRemiseQuantitativeCumul.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RemiseQuantitativeCumulDTO
        : DTOBase
        , IRemiseQuantitativeCumul
    {
        public RemiseQuantitativeCumulDTO() : base() { }

        public RemiseQuantitativeCumulDTO(IRemiseQuantitativeCumul remiseQuantitativeCumul)
        {
            this.Code = remiseQuantitativeCumul.Code;
            this.CodeClient = remiseQuantitativeCumul.CodeClient;
            this.CodeRemiseQuantitative = remiseQuantitativeCumul.CodeRemiseQuantitative;
            this.Quantite = remiseQuantitativeCumul.Quantite;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        /// <summary>
        /// CodeRemiseQuantitative is read from "rqccoderemisequantitative", not from "code", which
        /// RemiseQuantitativeDTO uses for its own Code. Matching the two records is left to the
        /// caller.
        /// </summary>
        [JsonProperty("rqccoderemisequantitative")]
        public int CodeRemiseQuantitative { get; set; }
        [JsonProperty("rqcquantite")]
        public decimal Quantite { get; set; }
    }
}
