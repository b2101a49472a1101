/*
 * Presents one step of a synchronisation run. It copies the source once, turning the status into
 * display text and the stored start and end texts into nullable dates through
 * TransfertViewModelWrapper's shared helpers, so runs and their steps read alike.
 */
using CocktailApp.Model.Interfaces;
using CocktailApp.ViewModels;
using System;

namespace CocktailApp.ViewModelWrappers
{
    public class TransfertLigneViewModelWrapper : BaseViewModel
    {
        public TransfertLigneViewModelWrapper(ITransfertLigne transfertLigne)
        {
            Code = transfertLigne.Code;
            TableNom = transfertLigne.TableNom;
            StatutText = TransfertViewModelWrapper.TexteStatut(transfertLigne.Statut);
            // An empty or unparsable date text becomes null rather than failing.
            StartedDatetime = TransfertViewModelWrapper.LireDate(transfertLigne.Started);
            EndedDatetime = TransfertViewModelWrapper.LireDate(transfertLigne.Ended);
            NombreElements = transfertLigne.NombreElements;
            // Copied as given; null when the source has no message.
            MessageErreur = transfertLigne.MessageErreur;
        }

        public int Code { get; set; }

        public string TableNom { get; set; }

        public string StatutText { get; set; }

        public DateTime? StartedDatetime { get; set; }

        public DateTime? EndedDatetime { get; set; }

        public int NombreElements { get; set; }

        public string MessageErreur { get; set; }
    }
}
