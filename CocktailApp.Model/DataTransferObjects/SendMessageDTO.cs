using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    // Enveloppe des messages envoyés au service web (corps Refit)
    public class SendMessageDTO
        : DTOBase
        , ISendMessage
    {
        /// <summary>
        /// Unlike the other DTOs, no attributes fix the wire names here, so they follow the
        /// property names and the serializer settings in use.
        /// </summary>
        public SendMessageDTO() : base() { }

        public string Data { get; set; }
        public string DataType { get; set; }
        public string Checksum { get; set; }
    }
}
