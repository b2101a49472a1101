/*
 * Carries one line of a transfer record as JSON, mirroring ITransfertLigne. Because the class opts
 * in to member serialization, Newtonsoft.Json reads and writes only the properties marked with
 * JsonProperty, under the names given. The copy constructor builds the object from any
 * ITransfertLigne, and the empty one lets the serializer create an instance to fill.
 */
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class TransfertLigneDTO
        : DTOBase
        , ITransfertLigne
    {
        public TransfertLigneDTO() : base() { }

        /// <summary>
        /// Copies the ten properties one by one with no conversion. A property added later stays at
        /// its default unless it gets a line here, and a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        public TransfertLigneDTO(ITransfertLigne transfertLigne)
        {
            this.Code = transfertLigne.Code;
            this.CodeTransfert = transfertLigne.CodeTransfert;
            this.TableNom = transfertLigne.TableNom;
            this.Started = transfertLigne.Started;
            this.Ended = transfertLigne.Ended;
            this.TsReference = transfertLigne.TsReference;
            this.Statut = transfertLigne.Statut;
            this.NombreElements = transfertLigne.NombreElements;
            this.MessageErreur = transfertLigne.MessageErreur;
            this.Partiel = transfertLigne.Partiel;
        }

        /// <summary>
        /// Only this key lacks the trl prefix. The names must match the payload exactly, or the
        /// property is not filled on read.
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("trlcodetransfert")]
        public int CodeTransfert { get; set; }
        [JsonProperty("trltablenom")]
        public string TableNom { get; set; }
        [JsonProperty("trlstarted")]
        public string Started { get; set; }
        [JsonProperty("trlended")]
        public string Ended { get; set; }
        [JsonProperty("trltsreference")]
        public string TsReference { get; set; }
        [JsonProperty("trlstatut")]
        public TransfertStatutEnum Statut { get; set; }
        [JsonProperty("trlnombreelements")]
        public int NombreElements { get; set; }
        [JsonProperty("trlmessageerreur")]
        public string MessageErreur { get; set; }
        [JsonProperty("trlpartiel")]
        public bool Partiel { get; set; }
    }
}
