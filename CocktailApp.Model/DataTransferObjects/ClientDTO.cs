/*
 * Serializes one client record: identity and address, CodeEntrepot and CodeTarif, balance, the
 * weekly call, visit and delivery days with their times, pricing priorities and their application
 * settings, three contacts, invoice discounts, and three lists of HoraireDTO. OptIn serialization
 * reads and writes only the [JsonProperty] members. The client's own fields use cli-prefixed keys,
 * while codes that also appear in other DTOs keep shared keys such as entcode, tarcode and
 * cprcode. The copy constructor fills every scalar member from an IClient, but the three lists are
 * set only through their own properties.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using CocktailApp.Model.Interfaces;

namespace CocktailApp.Model.DataTransferObjects
{
    [JsonObject(MemberSerialization.OptIn)]
    public class ClientDTO
        : DTOBase
        , IClient
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor when it reads JSON, then sets each keyed property.
        /// The three lists stay null unless their keys are present.
        /// </summary>
        public ClientDTO() : base() { }

        /// <summary>
        /// Copies 88 scalar members in the order the properties are declared. It never touches
        /// Appels, Visites or Livraisons, so those remain null in the copy until a caller assigns
        /// them. A member added to IClient and to this class has to be copied here as well.
        /// </summary>
        public ClientDTO(IClient client)
        {
            this.Code = client.Code;
            this.RaisonSociale = client.RaisonSociale;
            this.Nom = client.Nom;
            this.Enseigne = client.Enseigne;
            this.Adresse1 = client.Adresse1;
            this.Adresse2 = client.Adresse2;
            // CodePostal is a string, so a code such as "01000" keeps all five characters, where
            // an int would store 1000.
            this.CodePostal = client.CodePostal;
            this.Ville = client.Ville;
            // CodeEntrepot (entcode) and CodeTarif (tarcode) share their keys with ArticleZoneDTO
            // and AuthDTO.
            this.CodeEntrepot = client.CodeEntrepot;
            this.CodeTarif = client.CodeTarif;
            // There is no range check, so any decimal from the source is kept, negatives included.
            this.Solde = client.Solde;
            this.AppelLundi = client.AppelLundi;
            this.AppelMardi = client.AppelMardi;
            this.AppelMercredi = client.AppelMercredi;
            this.AppelJeudi = client.AppelJeudi;
            this.AppelVendredi = client.AppelVendredi;
            this.AppelSamedi = client.AppelSamedi;
            this.AppelDimanche = client.AppelDimanche;
            // The Heure values are strings, which are immutable, so a later reassignment on the
            // source cannot change what this copy holds.
            this.HeureAppelLundi = client.HeureAppelLundi;
            this.HeureAppelMardi = client.HeureAppelMardi;
            this.HeureAppelMercredi = client.HeureAppelMercredi;
            this.HeureAppelJeudi = client.HeureAppelJeudi;
            this.HeureAppelVendredi = client.HeureAppelVendredi;
            this.HeureAppelSamedi = client.HeureAppelSamedi;
            this.HeureAppelDimanche = client.HeureAppelDimanche;
            this.VisiteLundi = client.VisiteLundi;
            this.VisiteMardi = client.VisiteMardi;
            this.VisiteMercredi = client.VisiteMercredi;
            this.VisiteJeudi = client.VisiteJeudi;
            this.VisiteVendredi = client.VisiteVendredi;
            this.VisiteSamedi = client.VisiteSamedi;
            this.VisiteDimanche = client.VisiteDimanche;
            this.HeureVisiteLundi = client.HeureVisiteLundi;
            this.HeureVisiteMardi = client.HeureVisiteMardi;
            this.HeureVisiteMercredi = client.HeureVisiteMercredi;
            this.HeureVisiteJeudi = client.HeureVisiteJeudi;
            this.HeureVisiteVendredi = client.HeureVisiteVendredi;
            this.HeureVisiteSamedi = client.HeureVisiteSamedi;
            this.HeureVisiteDimanche = client.HeureVisiteDimanche;
            this.LivraisonLundi = client.LivraisonLundi;
            this.LivraisonMardi = client.LivraisonMardi;
            this.LivraisonMercredi = client.LivraisonMercredi;
            this.LivraisonJeudi = client.LivraisonJeudi;
            this.LivraisonVendredi = client.LivraisonVendredi;
            this.LivraisonSamedi = client.LivraisonSamedi;
            this.LivraisonDimanche = client.LivraisonDimanche;
            this.HeureLivraisonLundi = client.HeureLivraisonLundi;
            this.HeureLivraisonMardi = client.HeureLivraisonMardi;
            this.HeureLivraisonMercredi = client.HeureLivraisonMercredi;
            this.HeureLivraisonJeudi = client.HeureLivraisonJeudi;
            this.HeureLivraisonVendredi = client.HeureLivraisonVendredi;
            this.HeureLivraisonSamedi = client.HeureLivraisonSamedi;
            this.HeureLivraisonDimanche = client.HeureLivraisonDimanche;
            this.CodeCategorieProfessionnelle = client.CodeCategorieProfessionnelle;
            this.CodeMarche = client.CodeMarche;
            this.HtTtc = client.HtTtc;
            this.NombreDecimales = client.NombreDecimales;
            this.PrioritePrixSpeciaux = client.PrioritePrixSpeciaux;
            this.ApplicationPrixSpeciaux = client.ApplicationPrixSpeciaux;
            this.PrioriteMarches = client.PrioriteMarches;
            this.PrioriteRemises = client.PrioriteRemises;
            this.ApplicationRemises = client.ApplicationRemises;
            this.PrioritePromotions = client.PrioritePromotions;
            this.ApplicationPromotions = client.ApplicationPromotions;
            this.PrioriteRemisesQte = client.PrioriteRemisesQte;
            this.ApplicationRemisesQte = client.ApplicationRemisesQte;
            this.PrioriteLotsPromos = client.PrioriteLotsPromos;
            // Only the values are taken: a change made to the source IClient after this
            // constructor runs is not seen here.
            this.CodeClientPrixSpecial = client.CodeClientPrixSpecial;
            this.DistanceKm = client.DistanceKm;
            this.CodeFraisFacturation = client.CodeFraisFacturation;
            this.CodeRepresentant = client.CodeRepresentant;
            this.NomRepresentant = client.NomRepresentant;
            this.MailRepresentant = client.MailRepresentant;
            this.TelephoneRepresentant = client.TelephoneRepresentant;
            this.CodeTelevendeuse = client.CodeTelevendeuse;
            this.NomTelevendeuse = client.NomTelevendeuse;
            this.MailTelevendeuse = client.MailTelevendeuse;
            this.TelephoneTelevendeuse = client.TelephoneTelevendeuse;
            this.CodeOrigine = client.CodeOrigine;
            this.LibelleOrigine = client.LibelleOrigine;
            this.MailOrigine = client.MailOrigine;
            this.TelephoneOrigine = client.TelephoneOrigine;
            this.RemiseFacture = client.RemiseFacture;
            this.RemiseFactureAnnee = client.RemiseFactureAnnee;
            this.RemiseFactureMois = client.RemiseFactureMois;
            this.RemiseFactureJour = client.RemiseFactureJour;
            this.RemiseChiffreAffaireHD = client.RemiseChiffreAffaireHD;
            this.RemiseChiffreAffaireHDComplementaire = client.RemiseChiffreAffaireHDComplementaire;
        }

        /// <summary>
        /// ArticleClientDTO, ArticleFavoriDTO and ArticleSuggereDTO store their CodeClient under
        /// this same clicode key.
        /// </summary>
        [JsonProperty("clicode")]
        public int Code { get; set; }
        [JsonProperty("cliraisonsociale")]
        public string RaisonSociale { get; set; }
        [JsonProperty("clinom")]
        public string Nom { get; set; }
        [JsonProperty("clienseigne")]
        public string Enseigne { get; set; }
        [JsonProperty("cliadresse1")]
        public string Adresse1 { get; set; }
        [JsonProperty("cliadresse2")]
        public string Adresse2 { get; set; }
        [JsonProperty("clicodepostal")]
        public string CodePostal { get; set; }
        [JsonProperty("cliville")]
        public string Ville { get; set; }
        [JsonProperty("entcode")]
        public int CodeEntrepot { get; set; }
        [JsonProperty("tarcode")]
        public int CodeTarif { get; set; }
        [JsonProperty("clisolde")]
        public decimal Solde { get; set; }
        /// <summary>
        /// Calls, visits and deliveries each have seven bools (lundi to dimanche) and seven Heure
        /// strings, 42 properties in all. The flag keys are cli plus kind plus day, e.g.
        /// cliappellundi; the time keys are cliheure plus kind plus day, e.g. cliheureappellundi.
        /// </summary>
        [JsonProperty("cliappellundi")]
        public bool AppelLundi { get; set; }
        [JsonProperty("cliappelmardi")]
        public bool AppelMardi { get; set; }
        [JsonProperty("cliappelmercredi")]
        public bool AppelMercredi { get; set; }
        [JsonProperty("cliappeljeudi")]
        public bool AppelJeudi { get; set; }
        [JsonProperty("cliappelvendredi")]
        public bool AppelVendredi { get; set; }
        [JsonProperty("cliappelsamedi")]
        public bool AppelSamedi { get; set; }
        [JsonProperty("cliappeldimanche")]
        public bool AppelDimanche { get; set; }
        /// <summary>
        /// Times are kept as the strings received; nothing here parses them or requires the day's
        /// flag to be true, so a time may be stored for a day whose flag is false.
        /// </summary>
        [JsonProperty("cliheureappellundi")]
        public string HeureAppelLundi { get; set; }
        [JsonProperty("cliheureappelmardi")]
        public string HeureAppelMardi { get; set; }
        [JsonProperty("cliheureappelmercredi")]
        public string HeureAppelMercredi { get; set; }
        [JsonProperty("cliheureappeljeudi")]
        public string HeureAppelJeudi { get; set; }
        [JsonProperty("cliheureappelvendredi")]
        public string HeureAppelVendredi { get; set; }
        [JsonProperty("cliheureappelsamedi")]
        public string HeureAppelSamedi { get; set; }
        [JsonProperty("cliheureappeldimanche")]
        public string HeureAppelDimanche { get; set; }
        [JsonProperty("clivisitelundi")]
        public bool VisiteLundi { get; set; }
        [JsonProperty("clivisitemardi")]
        public bool VisiteMardi { get; set; }
        [JsonProperty("clivisitemercredi")]
        public bool VisiteMercredi { get; set; }
        [JsonProperty("clivisitejeudi")]
        public bool VisiteJeudi { get; set; }
        [JsonProperty("clivisitevendredi")]
        public bool VisiteVendredi { get; set; }
        [JsonProperty("clivisitesamedi")]
        public bool VisiteSamedi { get; set; }
        [JsonProperty("clivisitedimanche")]
        public bool VisiteDimanche { get; set; }
        [JsonProperty("cliheurevisitelundi")]
        public string HeureVisiteLundi { get; set; }
        [JsonProperty("cliheurevisitemardi")]
        public string HeureVisiteMardi { get; set; }
        [JsonProperty("cliheurevisitemercredi")]
        public string HeureVisiteMercredi { get; set; }
        [JsonProperty("cliheurevisitejeudi")]
        public string HeureVisiteJeudi { get; set; }
        [JsonProperty("cliheurevisitevendredi")]
        public string HeureVisiteVendredi { get; set; }
        [JsonProperty("cliheurevisitesamedi")]
        public string HeureVisiteSamedi { get; set; }
        [JsonProperty("cliheurevisitedimanche")]
        public string HeureVisiteDimanche { get; set; }
        /// <summary>
        /// Deliveries follow the same day and time pattern as calls and visits, under clilivraison
        /// and cliheurelivraison keys.
        /// </summary>
        [JsonProperty("clilivraisonlundi")]
        public bool LivraisonLundi { get; set; }
        [JsonProperty("clilivraisonmardi")]
        public bool LivraisonMardi { get; set; }
        [JsonProperty("clilivraisonmercredi")]
        public bool LivraisonMercredi { get; set; }
        [JsonProperty("clilivraisonjeudi")]
        public bool LivraisonJeudi { get; set; }
        [JsonProperty("clilivraisonvendredi")]
        public bool LivraisonVendredi { get; set; }
        [JsonProperty("clilivraisonsamedi")]
        public bool LivraisonSamedi { get; set; }
        [JsonProperty("clilivraisondimanche")]
        public bool LivraisonDimanche { get; set; }
        [JsonProperty("cliheurelivraisonlundi")]
        public string HeureLivraisonLundi { get; set; }
        [JsonProperty("cliheurelivraisonmardi")]
        public string HeureLivraisonMardi { get; set; }
        [JsonProperty("cliheurelivraisonmercredi")]
        public string HeureLivraisonMercredi { get; set; }
        [JsonProperty("cliheurelivraisonjeudi")]
        public string HeureLivraisonJeudi { get; set; }
        [JsonProperty("cliheurelivraisonvendredi")]
        public string HeureLivraisonVendredi { get; set; }
        [JsonProperty("cliheurelivraisonsamedi")]
        public string HeureLivraisonSamedi { get; set; }
        [JsonProperty("cliheurelivraisondimanche")]
        public string HeureLivraisonDimanche { get; set; }
        /// <summary>
        /// cprcode is the key CategorieProfessionnelleDTO uses for its Code; marcode holds
        /// CodeMarche.
        /// </summary>
        [JsonProperty("cprcode")]
        public int CodeCategorieProfessionnelle { get; set; }
        [JsonProperty("marcode")]
        public int CodeMarche { get; set; }
        /// <summary>
        /// HtTtc is a string, not a bool, and this class does not interpret its value.
        /// </summary>
        [JsonProperty("clihtttc")]
        public string HtTtc { get; set; }
        /// <summary>
        /// The decimal count is stored as given; this class rejects neither negative nor large
        /// values.
        /// </summary>
        [JsonProperty("clinombredecimales")]
        public int NombreDecimales { get; set; }
        /// <summary>
        /// Each pricing mechanism (PrixSpeciaux, Marches, Remises, Promotions, RemisesQte,
        /// LotsPromos) has an int Priorite. All except Marches and LotsPromos also have a string
        /// Application. This class only stores these values; it neither sorts nor applies them.
        /// </summary>
        [JsonProperty("cliprioriteprixspeciaux")]
        public int PrioritePrixSpeciaux { get; set; }
        [JsonProperty("cliapplicationprixspeciaux")]
        public string ApplicationPrixSpeciaux { get; set; }
        [JsonProperty("cliprioritemarches")]
        public int PrioriteMarches { get; set; }
        [JsonProperty("cliprioriteremises")]
        public int PrioriteRemises { get; set; }
        [JsonProperty("cliapplicationremises")]
        public string ApplicationRemises { get; set; }
        [JsonProperty("cliprioritepromotions")]
        public int PrioritePromotions { get; set; }
        [JsonProperty("cliapplicationpromotions")]
        public string ApplicationPromotions { get; set; }
        [JsonProperty("cliprioriteremisesqte")]
        public int PrioriteRemisesQte { get; set; }
        [JsonProperty("cliapplicationremisesqte")]
        public string ApplicationRemisesQte { get; set; }
        [JsonProperty("cliprioritelotspromos")]
        public int PrioriteLotsPromos { get; set; }
        /// <summary>
        /// CodeClientPrixSpecial is another client code, stored next to this client's own Code;
        /// this class does not look it up.
        /// </summary>
        [JsonProperty("clicodeclientprixspecial")]
        public int CodeClientPrixSpecial { get; set; }
        /// <summary>
        /// DistanceKm is an int, so it holds whole kilometres only.
        /// </summary>
        [JsonProperty("clidistancekm")]
        public int DistanceKm { get; set; }
        [JsonProperty("clicodefraisfacturation")]
        public int CodeFraisFacturation { get; set; }
        /// <summary>
        /// Representant, Televendeuse and Origine each come as an int code followed by three
        /// strings: a name (Libelle for Origine), a mail and a phone. None of these strings is
        /// validated here.
        /// </summary>
        [JsonProperty("clicoderepresentant")]
        public int CodeRepresentant { get; set; }
        [JsonProperty("clinomrepresentant")]
        public string NomRepresentant { get; set; }
        [JsonProperty("climailrepresentant")]
        public string MailRepresentant { get; set; }
        [JsonProperty("clitelephonerepresentant")]
        public string TelephoneRepresentant { get; set; }
        [JsonProperty("clicodetelevendeuse")]
        public int CodeTelevendeuse { get; set; }
        [JsonProperty("clinomtelevendeuse")]
        public string NomTelevendeuse { get; set; }
        [JsonProperty("climailtelevendeuse")]
        public string MailTelevendeuse { get; set; }
        [JsonProperty("clitelephonetelevendeuse")]
        public string TelephoneTelevendeuse { get; set; }
        [JsonProperty("clicodeorigine")]
        public int CodeOrigine { get; set; }
        [JsonProperty("clilibelleorigine")]
        public string LibelleOrigine { get; set; }
        [JsonProperty("climailorigine")]
        public string MailOrigine { get; set; }
        [JsonProperty("clitelephoneorigine")]
        public string TelephoneOrigine { get; set; }
        /// <summary>
        /// RemiseFacture is a decimal whose date is split into three ints for year, month and day,
        /// so an impossible combination such as month 2, day 30 is stored without error.
        /// </summary>
        [JsonProperty("cliremisefacture")]
        public decimal RemiseFacture { get; set; }
        [JsonProperty("cliremisefactureannee")]
        public int RemiseFactureAnnee { get; set; }
        [JsonProperty("cliremisefacturemois")]
        public int RemiseFactureMois { get; set; }
        [JsonProperty("cliremisefacturejour")]
        public int RemiseFactureJour { get; set; }
        /// <summary>
        /// The two RemiseChiffreAffaireHD amounts are separate decimals; nothing here adds or
        /// compares them.
        /// </summary>
        [JsonProperty("cliremisechiffreaffairehd")]
        public decimal RemiseChiffreAffaireHD { get; set; }
        [JsonProperty("cliremisechiffreaffairehdcomplementaire")]
        public decimal RemiseChiffreAffaireHDComplementaire { get; set; }
        /// <summary>
        /// Appels, Visites and Livraisons hold HoraireDTO lists beside the 42 flat day and time
        /// fields. This class does not keep the two forms in step.
        /// </summary>
        [JsonProperty("appels")]
        public List<HoraireDTO> Appels { get; set; }
        [JsonProperty("visites")]
        public List<HoraireDTO> Visites { get; set; }
        /// <summary>
        /// A missing key leaves the list null rather than empty, so check for null before
        /// iterating.
        /// </summary>
        [JsonProperty("livraisons")]
        public List<HoraireDTO> Livraisons { get; set; }
    }
}
