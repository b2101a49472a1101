/*
 * Maps an IExceptionRemise record to and from JSON with Newtonsoft.Json, serializing only the
 * JsonProperty members. The copy constructor fills all seven values from any implementation.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ExceptionRemiseDTO
        : DTOBase
        , IExceptionRemise
    {
        public ExceptionRemiseDTO() : base() { }

        public ExceptionRemiseDTO(IExceptionRemise exceptionRemise)
        {
            this.Code = exceptionRemise.Code;
            this.Type = exceptionRemise.Type;
            this.CodeArticle = exceptionRemise.CodeArticle;
            this.CodeFamille = exceptionRemise.CodeFamille;
            this.CodeRegroupementFamille = exceptionRemise.CodeRegroupementFamille;
            this.CodeClient = exceptionRemise.CodeClient;
            this.CodeCategorieProfessionnelle = exceptionRemise.CodeCategorieProfessionnelle;
        }

        [JsonProperty("code")]
        public int Code { get; set; }
        /// <summary>
        /// Type is a free string, and nothing here limits it to a set of values.
        /// </summary>
        [JsonProperty("exrtype")]
        public string Type { get; set; }
        /// <summary>
        /// Every key here except code and exrtype is an unprefixed key shared with other DTOs. A
        /// missing key leaves the int at 0, so 0 cannot be told apart from an absent key.
        /// </summary>
        [JsonProperty("artcode")]
        public int CodeArticle { get; set; }
        [JsonProperty("famcode")]
        public int CodeFamille { get; set; }
        [JsonProperty("rfacode")]
        public int CodeRegroupementFamille { get; set; }
        [JsonProperty("clicode")]
        public int CodeClient { get; set; }
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
    }
}
