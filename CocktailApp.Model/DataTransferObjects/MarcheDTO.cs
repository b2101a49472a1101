/*
 * Maps an IMarche to and from JSON under opt-in serialization. It carries an int Code, a label,
 * start and end dates each split into year, month and day ints, and a string DroitsInclus setting.
 * The copy constructor copies all nine members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class MarcheDTO : DTOBase, IMarche
    {
        public MarcheDTO()
        { }

        public MarcheDTO(IMarche marche)
        {
            Code = marche.Code;
            Libelle = marche.Libelle;
            AnneeDebut = marche.AnneeDebut;
            MoisDebut = marche.MoisDebut;
            JourDebut = marche.JourDebut;
            AnneeFin = marche.AnneeFin;
            MoisFin = marche.MoisFin;
            JourFin = marche.JourFin;
            DroitsInclus = marche.DroitsInclus;
        }

        /// <summary>
        /// Key marcode is shared with MarcheArticleDTO's CodeMarche, while every other key in this
        /// class starts with cma.
        /// </summary>
        [JsonProperty("marcode")]
        public int Code { get; set; }

        [JsonProperty("cmalibe")]
        public string Libelle { get; set; }

        [JsonProperty("cmaaad")]
        public int AnneeDebut { get; set; }

        [JsonProperty("cmammd")]
        public int MoisDebut { get; set; }

        [JsonProperty("cmajjd")]
        public int JourDebut { get; set; }

        [JsonProperty("cmaaaf")]
        public int AnneeFin { get; set; }

        [JsonProperty("cmammf")]
        public int MoisFin { get; set; }

        [JsonProperty("cmajjf")]
        public int JourFin { get; set; }

        /// <summary>
        /// A string rather than a bool, so whatever text the source holds passes through unchanged.
        /// </summary>
        [JsonProperty("cmadroit")]
        public string DroitsInclus { get; set; }
    }
}
