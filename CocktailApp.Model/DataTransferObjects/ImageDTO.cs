/*
 * Moves image metadata between an IImage and JSON. The copy constructor takes seven members, but
 * JSON carries only the properties marked with JsonProperty, under the keys given beside them.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ImageDTO : DTOBase, IImage
    {
        public ImageDTO()
        { }

        public ImageDTO(IImage image)
        {
            Code = image.Code;
            Type = image.Type;
            CodeFichier = image.CodeFichier;
            Extension = image.Extension;
            Ordre = image.Ordre;
            TsReference = image.TsReference;
            Nom = image.Nom;
        }

        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("ficcode")]
        public int CodeFichier { get; set; }

        [JsonProperty("extension")]
        public string Extension { get; set; }

        [JsonProperty("ordre")]
        public int Ordre { get; set; }

        /// <summary>
        /// The constructor copies this value, but it has no JsonProperty, so under opt-in
        /// serialization it is never written to or read from JSON.
        /// </summary>
        public string TsReference { get; set; }

        [JsonProperty("ficname")]
        public string Nom { get; set; }

        /// <summary>
        /// The copy constructor does not set this, so it stays null there. Newtonsoft.Json carries
        /// a byte array as a base64 string.
        /// </summary>
        [JsonProperty("imagecontent")]
        public byte[] Contenu { get; set; }
    }
}
