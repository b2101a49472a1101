/*
 * Presents an order header with amounts for up to five VAT rates and their totals. It is built
 * either from a stored order or from an invoice, so both appear in the same ICommande shape. The
 * invoice path marks the entry as invoiced, sums the net amounts, and turns the invoice date into
 * the text format used for validation dates. MontantTotal and DateValidation raise change notices
 * for their derived display properties. Lignes holds the lines; neither constructor fills it, so
 * it is assigned separately.
 */
using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Globalization;

namespace CocktailApp.ViewModelWrappers
{
    public class CommandeViewModelWrapper : BaseViewModel, ICommande
    {
        public CommandeViewModelWrapper()
        {
        }

        /// <summary>
        /// Straight copy of every ICommande value; CodeFacture, NumeroFacture, TypeFacture and
        /// Lignes stay unset.
        /// </summary>
        public CommandeViewModelWrapper(ICommande commande)
        {
            Code = commande.Code;
            CodeClient = commande.CodeClient;
            CodeEntrepot = commande.CodeEntrepot;
            Statut = commande.Statut;
            TauxTva1 = commande.TauxTva1;
            TauxTva2 = commande.TauxTva2;
            TauxTva3 = commande.TauxTva3;
            TauxTva4 = commande.TauxTva4;
            TauxTva5 = commande.TauxTva5;
            MontantMarchandise1 = commande.MontantMarchandise1;
            MontantMarchandise2 = commande.MontantMarchandise2;
            MontantMarchandise3 = commande.MontantMarchandise3;
            MontantMarchandise4 = commande.MontantMarchandise4;
            MontantMarchandise5 = commande.MontantMarchandise5;
            MontantMarchandise = commande.MontantMarchandise;
            MontantDroitsExclus1 = commande.MontantDroitsExclus1;
            MontantDroitsExclus2 = commande.MontantDroitsExclus2;
            MontantDroitsExclus3 = commande.MontantDroitsExclus3;
            MontantDroitsExclus4 = commande.MontantDroitsExclus4;
            MontantDroitsExclus5 = commande.MontantDroitsExclus5;
            MontantDroitsExclus = commande.MontantDroitsExclus;
            MontantVignetteSS = commande.MontantVignetteSS;
            MontantFraisFacturation = commande.MontantFraisFacturation;
            MontantFraisPort = commande.MontantFraisPort;
            MontantHT1 = commande.MontantHT1;
            MontantHT2 = commande.MontantHT2;
            MontantHT3 = commande.MontantHT3;
            MontantHT4 = commande.MontantHT4;
            MontantHT5 = commande.MontantHT5;
            MontantHT = commande.MontantHT;
            MontantTva1 = commande.MontantTva1;
            MontantTva2 = commande.MontantTva2;
            MontantTva3 = commande.MontantTva3;
            MontantTva4 = commande.MontantTva4;
            MontantTva5 = commande.MontantTva5;
            MontantTva = commande.MontantTva;
            MontantTTC1 = commande.MontantTTC1;
            MontantTTC2 = commande.MontantTTC2;
            MontantTTC3 = commande.MontantTTC3;
            MontantTTC4 = commande.MontantTTC4;
            MontantTTC5 = commande.MontantTTC5;
            MontantTTC = commande.MontantTTC;
            MontantConsigne = commande.MontantConsigne;
            MontantTotal = commande.MontantTotal;
            DateValidation = commande.DateValidation;
            DateTransfert = commande.DateTransfert;
            CodeIntegration = commande.CodeIntegration;
        }

        /// <summary>
        /// The invoice code serves as both Code and CodeFacture, and the invoice's order number
        /// goes into CodeIntegration. Some fields have no invoice source and stay 0 or null: the
        /// per-rate goods, duties and TTC amounts, MontantDroitsExclus and DateTransfert.
        /// </summary>
        public CommandeViewModelWrapper(IFacture facture)
        {
            Code = facture.Code;
            CodeClient = facture.CodeClient;
            CodeEntrepot = facture.CodeEntrepot;
            // Every entry built from an invoice gets this status, whatever the invoice type.
            Statut = CommandeStatutEnum.Facturee;
            CodeFacture = facture.Code;
            NumeroFacture = facture.NumeroFacture;
            TypeFacture = facture.TypeFacture;
            CodeIntegration = facture.NumeroCommande;
            TauxTva1 = facture.TauxTva1;
            TauxTva2 = facture.TauxTva2;
            TauxTva3 = facture.TauxTva3;
            TauxTva4 = facture.TauxTva4;
            TauxTva5 = facture.TauxTva5;
            // The gross goods amount fills only the total; the five per-rate goods amounts stay 0.
            MontantMarchandise = facture.MontantMarchandiseBrut;
            MontantHT1 = facture.MontantHT1;
            MontantHT2 = facture.MontantHT2;
            MontantHT3 = facture.MontantHT3;
            MontantHT4 = facture.MontantHT4;
            MontantHT5 = facture.MontantHT5;
            // Summed rather than copied; for example, 100 + 20.5 + 0 + 0 + 0 gives 120.5.
            MontantHT = facture.MontantHT1 + facture.MontantHT2 + facture.MontantHT3 + facture.MontantHT4 + facture.MontantHT5;
            MontantTva1 = facture.MontantTva1;
            MontantTva2 = facture.MontantTva2;
            MontantTva3 = facture.MontantTva3;
            MontantTva4 = facture.MontantTva4;
            MontantTva5 = facture.MontantTva5;
            MontantTva = facture.MontantTva;
            MontantTTC = facture.MontantTTC;
            MontantVignetteSS = facture.MontantVignetteSS;
            MontantFraisFacturation = facture.MontantFraisFacturation;
            MontantFraisPort = facture.MontantFraisPort;
            MontantConsigne = facture.MontantConsigne;
            // The displayed total is the invoice TTC amount as given; the consigne and fees copied
            // above are not added to it.
            MontantTotal = facture.MontantTTC;
            // Builds midnight of the invoice day and formats it like stored validation dates, so
            // DateValidationDateTime can read it back. An impossible year, month and day
            // combination makes the DateTime constructor throw ArgumentOutOfRangeException.
            DateValidation = new DateTime(facture.AnneeFacture, facture.MoisFacture, facture.JourFacture).ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        public int Code { get; set; }

        public int CodeClient { get; set; }

        public int CodeEntrepot { get; set; }

        public CommandeStatutEnum Statut { get; set; }

        public decimal TauxTva1 { get; set; }

        public decimal TauxTva2 { get; set; }

        public decimal TauxTva3 { get; set; }

        public decimal TauxTva4 { get; set; }

        public decimal TauxTva5 { get; set; }

        public decimal MontantMarchandise1 { get; set; }

        public decimal MontantMarchandise2 { get; set; }

        public decimal MontantMarchandise3 { get; set; }

        public decimal MontantMarchandise4 { get; set; }

        public decimal MontantMarchandise5 { get; set; }

        public decimal MontantMarchandise { get; set; }

        public decimal MontantDroitsExclus1 { get; set; }

        public decimal MontantDroitsExclus2 { get; set; }

        public decimal MontantDroitsExclus3 { get; set; }

        public decimal MontantDroitsExclus4 { get; set; }

        public decimal MontantDroitsExclus5 { get; set; }

        public decimal MontantDroitsExclus { get; set; }

        public decimal MontantVignetteSS { get; set; }

        public decimal MontantFraisFacturation { get; set; }

        public decimal MontantFraisPort { get; set; }

        public decimal MontantHT1 { get; set; }

        public decimal MontantHT2 { get; set; }

        public decimal MontantHT3 { get; set; }

        public decimal MontantHT4 { get; set; }

        public decimal MontantHT5 { get; set; }

        public decimal MontantHT { get; set; }

        public decimal MontantTva1 { get; set; }

        public decimal MontantTva2 { get; set; }

        public decimal MontantTva3 { get; set; }

        public decimal MontantTva4 { get; set; }

        public decimal MontantTva5 { get; set; }

        public decimal MontantTva { get; set; }

        public decimal MontantTTC1 { get; set; }

        public decimal MontantTTC2 { get; set; }

        public decimal MontantTTC3 { get; set; }

        public decimal MontantTTC4 { get; set; }

        public decimal MontantTTC5 { get; set; }

        public decimal MontantTTC { get; set; }

        public decimal MontantConsigne { get; set; }

        public string DateTransfert { get; set; }

        public int CodeIntegration { get; set; }

        decimal _MontantTotal;

        /// <summary>
        /// Also notifies MontantTotalEntier and MontantTotalDecimal, which have no setters and
        /// would otherwise keep showing stale values in bound views.
        /// </summary>
        public decimal MontantTotal
        {
            get => _MontantTotal;
            set
            {
                _MontantTotal = value;
                RaisePropertyChanged(nameof(MontantTotal));
                RaisePropertyChanged(nameof(MontantTotalEntier));
                RaisePropertyChanged(nameof(MontantTotalDecimal));
            }
        }

        /// <summary>
        /// Truncation goes toward zero: 45.80 gives 45 and 0.80, and a credit of -45.80 gives -45
        /// and -0.80.
        /// </summary>
        public decimal MontantTotalEntier => Math.Truncate(MontantTotal);

        public decimal MontantTotalDecimal => MontantTotal - Math.Truncate(MontantTotal);

        string _DateValidation;

        /// <summary>
        /// Also notifies DateValidationDateTime, because that value is parsed from this text.
        /// </summary>
        public string DateValidation
        {
            get => _DateValidation;
            set
            {
                _DateValidation = value;
                RaisePropertyChanged(nameof(DateValidation));
                RaisePropertyChanged(nameof(DateValidationDateTime));
            }
        }

        /// <summary>
        /// Parsed again on every read with the invariant culture. A null, empty or unparsable text
        /// gives null instead of throwing.
        /// </summary>
        public DateTime? DateValidationDateTime
        {
            get
            {
                if (DateTime.TryParse(DateValidation, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                    return date;

                return null;
            }
        }

        /// <summary>
        /// Set only by the invoice constructor; an entry built from an order keeps 0 here and in
        /// NumeroFacture.
        /// </summary>
        public int CodeFacture { get; set; }

        public int NumeroFacture { get; set; }

        // 1, 3 : facture ; 2, 4 : avoir
        public int TypeFacture { get; set; }

        ObservableCollection<CommandeLigneViewModelWrapper> _Lignes;

        /// <summary>
        /// Assigning a new collection notifies bindings; additions and removals inside it are
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CommandeLigneViewModelWrapper> Lignes
        {
            get => _Lignes;
            set
            {
                _Lignes = value;
                RaisePropertyChanged(nameof(Lignes));
            }
        }
    }
}
