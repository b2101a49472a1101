/*
 * Maps an IMiseEnAvant to JSON and back. It carries entrepot, catégorie professionnelle, tarif and
 * client codes, a file type and file code, start and end values kept as strings, a priority, a
 * label and a Url. The copy constructor copies all twelve members.
 */
using CocktailApp.Model.Interfaces;
using Newtonsoft.Json;

namespace CocktailApp.Model.DataTransferObjects
{
    /// <summary>
    /// This class has no JsonObject(MemberSerialization.OptIn), unlike its sibling DTOs.
    /// Newtonsoft.Json therefore uses its default opt-out mode: every public property is
    /// serialized, and JsonProperty only renames the ones it marks.
    /// </summary>
    public class MiseEnAvantDTO : DTOBase, IMiseEnAvant
    {
        public MiseEnAvantDTO()
        { }

        public MiseEnAvantDTO(IMiseEnAvant miseEnAvant)
        {
            Code = miseEnAvant.Code;
            CodeEntrepot = miseEnAvant.CodeEntrepot;
            CodeCategorieProfessionnelle = miseEnAvant.CodeCategorieProfessionnelle;
            CodeTarif = miseEnAvant.CodeTarif;
            CodeClient = miseEnAvant.CodeClient;
            TypeFichier = miseEnAvant.TypeFichier;
            CodeFichier = miseEnAvant.CodeFichier;
            DateDebut = miseEnAvant.DateDebut;
            DateFin = miseEnAvant.DateFin;
            Priorite = miseEnAvant.Priorite;
            Libelle = miseEnAvant.Libelle;
            Url = miseEnAvant.Url;
        }

        [JsonProperty("idwebmea")]
        public int Code { get; set; }

        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }

        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }

        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }

        [JsonProperty("clicode")]
        public int CodeClient { get; set; }

        [JsonProperty("fictype")]
        public string TypeFichier { get; set; }

        [JsonProperty("ficcode")]
        public int CodeFichier { get; set; }

        /// <summary>
        /// Start and end are strings, so their format is whatever the source provides; they are
        /// neither parsed nor compared here.
        /// </summary>
        [JsonProperty("meadeb")]
        public string DateDebut { get; set; }

        [JsonProperty("meafin")]
        public string DateFin { get; set; }

        [JsonProperty("priorite")]
        public int Priorite { get; set; }

        [JsonProperty("mealibe")]
        public string Libelle { get; set; }

        [JsonProperty("meaurl")]
        public string Url { get; set; }
    }
}
