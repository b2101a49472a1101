/*
 * Persists one client in the Client table through sqlite-net as a flat row keyed by Code. The row
 * holds name and address fields, CodeEntrepot and CodeTarif, and Solde. It also holds a
 * per-weekday set of Appel, Visite and Livraison flags with their hours, Priorite and Application
 * pricing settings, contact fields for Representant, Televendeuse and Origine, and the
 * RemiseFacture and RemiseChiffreAffaireHD values. The copy constructor turns any IClient into a
 * row, and the parameterless constructor is what sqlite-net uses to build instances from query
 * results. No column but the key is indexed, so queries on any other column scan the table.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("Client")]
public class ClientEntity : EntityBase, IClient
{
    public ClientEntity()
    {
    }

    /// <summary>
    /// Copies the 88 properties one by one with no validation or conversion. A property added to
    /// the class keeps its default (0, false or null) in rows built from an IClient unless a line
    /// is added here. A null argument throws NullReferenceException on the first read.
    /// </summary>
    public ClientEntity(IClient client)
    {
        Code = client.Code;
        RaisonSociale = client.RaisonSociale;
        Nom = client.Nom;
        Enseigne = client.Enseigne;
        Adresse1 = client.Adresse1;
        Adresse2 = client.Adresse2;
        CodePostal = client.CodePostal;
        Ville = client.Ville;
        CodeEntrepot = client.CodeEntrepot;
        CodeTarif = client.CodeTarif;
        Solde = client.Solde;
        // The weekday groups are copied Lundi to Dimanche for Appel, HeureAppel, Visite,
        // HeureVisite, Livraison and HeureLivraison. All flags share type bool and all hours type
        // string, so a swapped line would move one day's value to another day without any compile
        // error.
        AppelLundi = client.AppelLundi;
        AppelMardi = client.AppelMardi;
        AppelMercredi = client.AppelMercredi;
        AppelJeudi = client.AppelJeudi;
        AppelVendredi = client.AppelVendredi;
        AppelSamedi = client.AppelSamedi;
        AppelDimanche = client.AppelDimanche;
        HeureAppelLundi = client.HeureAppelLundi;
        HeureAppelMardi = client.HeureAppelMardi;
        HeureAppelMercredi = client.HeureAppelMercredi;
        HeureAppelJeudi = client.HeureAppelJeudi;
        HeureAppelVendredi = client.HeureAppelVendredi;
        HeureAppelSamedi = client.HeureAppelSamedi;
        HeureAppelDimanche = client.HeureAppelDimanche;
        VisiteLundi = client.VisiteLundi;
        VisiteMardi = client.VisiteMardi;
        VisiteMercredi = client.VisiteMercredi;
        VisiteJeudi = client.VisiteJeudi;
        VisiteVendredi = client.VisiteVendredi;
        VisiteSamedi = client.VisiteSamedi;
        VisiteDimanche = client.VisiteDimanche;
        HeureVisiteLundi = client.HeureVisiteLundi;
        HeureVisiteMardi = client.HeureVisiteMardi;
        HeureVisiteMercredi = client.HeureVisiteMercredi;
        HeureVisiteJeudi = client.HeureVisiteJeudi;
        HeureVisiteVendredi = client.HeureVisiteVendredi;
        HeureVisiteSamedi = client.HeureVisiteSamedi;
        HeureVisiteDimanche = client.HeureVisiteDimanche;
        LivraisonLundi = client.LivraisonLundi;
        LivraisonMardi = client.LivraisonMardi;
        LivraisonMercredi = client.LivraisonMercredi;
        LivraisonJeudi = client.LivraisonJeudi;
        LivraisonVendredi = client.LivraisonVendredi;
        LivraisonSamedi = client.LivraisonSamedi;
        LivraisonDimanche = client.LivraisonDimanche;
        HeureLivraisonLundi = client.HeureLivraisonLundi;
        HeureLivraisonMardi = client.HeureLivraisonMardi;
        HeureLivraisonMercredi = client.HeureLivraisonMercredi;
        HeureLivraisonJeudi = client.HeureLivraisonJeudi;
        HeureLivraisonVendredi = client.HeureLivraisonVendredi;
        HeureLivraisonSamedi = client.HeureLivraisonSamedi;
        HeureLivraisonDimanche = client.HeureLivraisonDimanche;
        CodeCategorieProfessionnelle = client.CodeCategorieProfessionnelle;
        CodeMarche = client.CodeMarche;
        HtTtc = client.HtTtc;
        NombreDecimales = client.NombreDecimales;
        PrioritePrixSpeciaux = client.PrioritePrixSpeciaux;
        ApplicationPrixSpeciaux = client.ApplicationPrixSpeciaux;
        PrioriteMarches = client.PrioriteMarches;
        PrioriteRemises = client.PrioriteRemises;
        ApplicationRemises = client.ApplicationRemises;
        PrioritePromotions = client.PrioritePromotions;
        ApplicationPromotions = client.ApplicationPromotions;
        PrioriteRemisesQte = client.PrioriteRemisesQte;
        ApplicationRemisesQte = client.ApplicationRemisesQte;
        PrioriteLotsPromos = client.PrioriteLotsPromos;
        CodeClientPrixSpecial = client.CodeClientPrixSpecial;
        DistanceKm = client.DistanceKm;
        CodeFraisFacturation = client.CodeFraisFacturation;
        CodeRepresentant = client.CodeRepresentant;
        NomRepresentant = client.NomRepresentant;
        MailRepresentant = client.MailRepresentant;
        TelephoneRepresentant = client.TelephoneRepresentant;
        CodeTelevendeuse = client.CodeTelevendeuse;
        NomTelevendeuse = client.NomTelevendeuse;
        MailTelevendeuse = client.MailTelevendeuse;
        TelephoneTelevendeuse = client.TelephoneTelevendeuse;
        CodeOrigine = client.CodeOrigine;
        LibelleOrigine = client.LibelleOrigine;
        MailOrigine = client.MailOrigine;
        TelephoneOrigine = client.TelephoneOrigine;
        RemiseFacture = client.RemiseFacture;
        RemiseFactureAnnee = client.RemiseFactureAnnee;
        RemiseFactureMois = client.RemiseFactureMois;
        RemiseFactureJour = client.RemiseFactureJour;
        RemiseChiffreAffaireHD = client.RemiseChiffreAffaireHD;
        RemiseChiffreAffaireHDComplementaire = client.RemiseChiffreAffaireHDComplementaire;
    }

    /// <summary>
    /// Code is the primary key, so a plain Insert of a client whose Code already exists fails;
    /// refreshing a client needs insert-or-replace or a delete first.
    /// </summary>
    [PrimaryKey]
    public int Code { get; set; }
    public string RaisonSociale { get; set; }
    public string Nom { get; set; }
    public string Enseigne { get; set; }
    public string Adresse1 { get; set; }
    public string Adresse2 { get; set; }
    public string CodePostal { get; set; }
    public string Ville { get; set; }
    /// <summary>
    /// Plain int columns with no index or foreign key; sqlite-net does not check that these values
    /// match rows in any other table.
    /// </summary>
    public int CodeEntrepot { get; set; }
    public int CodeTarif { get; set; }
    /// <summary>
    /// Solde is stored exactly as given, with no check on sign or scale.
    /// </summary>
    public decimal Solde { get; set; }
    /// <summary>
    /// Nothing ties a flag to its HeureAppel string, so a day can be true with a null hour or false
    /// with an hour set. Readers have to handle both combinations.
    /// </summary>
    public bool AppelLundi { get; set; }
    public bool AppelMardi { get; set; }
    public bool AppelMercredi { get; set; }
    public bool AppelJeudi { get; set; }
    public bool AppelVendredi { get; set; }
    public bool AppelSamedi { get; set; }
    public bool AppelDimanche { get; set; }
    /// <summary>
    /// Hours are strings, so any parsing of times happens outside this class, and SQL ordering on
    /// these columns is textual.
    /// </summary>
    public string HeureAppelLundi { get; set; }
    public string HeureAppelMardi { get; set; }
    public string HeureAppelMercredi { get; set; }
    public string HeureAppelJeudi { get; set; }
    public string HeureAppelVendredi { get; set; }
    public string HeureAppelSamedi { get; set; }
    public string HeureAppelDimanche { get; set; }
    /// <summary>
    /// Visite repeats the same seven-day layout of bool flags followed by HeureVisite strings.
    /// </summary>
    public bool VisiteLundi { get; set; }
    public bool VisiteMardi { get; set; }
    public bool VisiteMercredi { get; set; }
    public bool VisiteJeudi { get; set; }
    public bool VisiteVendredi { get; set; }
    public bool VisiteSamedi { get; set; }
    public bool VisiteDimanche { get; set; }
    public string HeureVisiteLundi { get; set; }
    public string HeureVisiteMardi { get; set; }
    public string HeureVisiteMercredi { get; set; }
    public string HeureVisiteJeudi { get; set; }
    public string HeureVisiteVendredi { get; set; }
    public string HeureVisiteSamedi { get; set; }
    public string HeureVisiteDimanche { get; set; }
    /// <summary>
    /// Livraison follows the same layout again, with the same lack of link between each flag and
    /// its HeureLivraison string.
    /// </summary>
    public bool LivraisonLundi { get; set; }
    public bool LivraisonMardi { get; set; }
    public bool LivraisonMercredi { get; set; }
    public bool LivraisonJeudi { get; set; }
    public bool LivraisonVendredi { get; set; }
    public bool LivraisonSamedi { get; set; }
    public bool LivraisonDimanche { get; set; }
    public string HeureLivraisonLundi { get; set; }
    public string HeureLivraisonMardi { get; set; }
    public string HeureLivraisonMercredi { get; set; }
    public string HeureLivraisonJeudi { get; set; }
    public string HeureLivraisonVendredi { get; set; }
    public string HeureLivraisonSamedi { get; set; }
    public string HeureLivraisonDimanche { get; set; }
    public int CodeCategorieProfessionnelle { get; set; }
    public int CodeMarche { get; set; }
    /// <summary>
    /// HtTtc is free text and NombreDecimales an int. Neither is range-checked, so a row can carry
    /// any value, including 0 or a negative count.
    /// </summary>
    public string HtTtc { get; set; }
    public int NombreDecimales { get; set; }
    /// <summary>
    /// Priorite ints pair with Application strings for PrixSpeciaux, Remises, Promotions and
    /// RemisesQte, while PrioriteMarches and PrioriteLotsPromos have no Application partner. The
    /// class only stores these settings and applies none of them.
    /// </summary>
    public int PrioritePrixSpeciaux { get; set; }
    public string ApplicationPrixSpeciaux { get; set; }
    public int PrioriteMarches { get; set; }
    public int PrioriteRemises { get; set; }
    public string ApplicationRemises { get; set; }
    public int PrioritePromotions { get; set; }
    public string ApplicationPromotions { get; set; }
    public int PrioriteRemisesQte { get; set; }
    public string ApplicationRemisesQte { get; set; }
    public int PrioriteLotsPromos { get; set; }
    public int CodeClientPrixSpecial { get; set; }
    /// <summary>
    /// An int column, so it holds whole numbers only.
    /// </summary>
    public int DistanceKm { get; set; }
    public int CodeFraisFacturation { get; set; }
    /// <summary>
    /// Three contact blocks share one pattern: an int code followed by mail and telephone strings,
    /// for Representant, Televendeuse and Origine. Origine uses LibelleOrigine where the other two
    /// use a Nom field.
    /// </summary>
    public int CodeRepresentant { get; set; }
    public string NomRepresentant { get; set; }
    public string MailRepresentant { get; set; }
    public string TelephoneRepresentant { get; set; }
    public int CodeTelevendeuse { get; set; }
    public string NomTelevendeuse { get; set; }
    public string MailTelevendeuse { get; set; }
    public string TelephoneTelevendeuse { get; set; }
    public int CodeOrigine { get; set; }
    public string LibelleOrigine { get; set; }
    public string MailOrigine { get; set; }
    public string TelephoneOrigine { get; set; }
    /// <summary>
    /// RemiseFacture is a decimal with three separate int parts beside it. The parts are stored as
    /// given and never combined or checked against each other here.
    /// </summary>
    public decimal RemiseFacture { get; set; }
    public int RemiseFactureAnnee { get; set; }
    public int RemiseFactureMois { get; set; }
    public int RemiseFactureJour { get; set; }
    /// <summary>
    /// Two independent decimal columns; nothing in this class sums them or relates them to
    /// RemiseFacture.
    /// </summary>
    public decimal RemiseChiffreAffaireHD { get; set; }
    public decimal RemiseChiffreAffaireHDComplementaire { get; set; }
}
