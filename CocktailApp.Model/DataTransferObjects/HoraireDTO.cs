/*
 * Maps an IHoraire's Jour and Heure strings to the JSON keys jour and heure, and copies both from
 * any IHoraire; the values stay unparsed text.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class HoraireDTO : DTOBase, IHoraire
    {
        public HoraireDTO()
        { }

        public HoraireDTO(IHoraire horaire)
        {
            Jour = horaire.Jour;
            Heure = horaire.Heure;
        }

        [JsonProperty("jour")]
        public string Jour { get; set; }

        [JsonProperty("heure")]
        public string Heure { get; set; }
    }
}
