/*
 * Presents one synchronisation run in a history list: its kind, its status, its start and end
 * times, and an IsExpanded flag that notifies bindings when toggled. Two static helpers turn a
 * status into upper-case display text and a stored date text into a nullable date.
 * TransfertLigneViewModelWrapper reuses these helpers.
 */
using CocktailApp.Model.Enums;
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using System;

namespace CocktailApp.ViewModelWrappers
{
    public class TransfertViewModelWrapper : BaseViewModel
    {
        private bool _IsExpanded;

        public TransfertViewModelWrapper(ITransfert transfert)
        {
            Code = transfert.Code;
            Type = transfert.Type;
            Statut = transfert.Statut;
            StartedDatetime = LireDate(transfert.Started);
            EndedDatetime = LireDate(transfert.Ended);
        }

        public int Code { get; set; }

        public TransfertTypeEnum Type { get; set; }

        public TransfertStatutEnum Statut { get; set; }

        public DateTime? StartedDatetime { get; set; }

        public DateTime? EndedDatetime { get; set; }

        /// <summary>
        /// The only property here that notifies bindings; the other values are fixed at
        /// construction as far as bindings can tell.
        /// </summary>
        public bool IsExpanded
        {
            get => _IsExpanded;
            set
            {
                _IsExpanded = value;
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

        public string TypeText
        {
            get
            {
                switch (Type)
                {
                    case TransfertTypeEnum.Societe: return "PLATEFORMES";
                    case TransfertTypeEnum.Article: return "ARTICLES";
                    case TransfertTypeEnum.Tarif: return "TARIFICATIONS";
                    case TransfertTypeEnum.Client: return "HISTORIQUES";
                    case TransfertTypeEnum.Image: return "IMAGES";
                    case TransfertTypeEnum.Commande: return "COMMANDES";
                    // Values without a label fall back to the upper-cased enum name; a combined
                    // value such as Article | Tarif shows "ARTICLE, TARIF".
                    default: return Type.ToString().ToUpper();
                }
            }
        }

        public string StatutText => TexteStatut(Statut);

        internal static string TexteStatut(TransfertStatutEnum statut)
        {
            switch (statut)
            {
                case TransfertStatutEnum.Encours: return "EN COURS";
                case TransfertStatutEnum.Termine: return "TERMINÉ";
                case TransfertStatutEnum.Erreur: return "EN ERREUR";
                case TransfertStatutEnum.Arrete: return "INTERROMPU";
                // Any other status shows its enum name in upper case.
                default: return statut.ToString().ToUpper();
            }
        }

        // Dates enregistrées au format "yyyy-MM-dd HH:mm:ss.fff"
        internal static DateTime? LireDate(string date) => DateTime.TryParse(date, out DateTime result) ? result : (DateTime?)null;
    }
}
