using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "transfert", enregistrement des transferts de produits entre CocktailApp et les marketplaces internet
    /// </summary>
    public interface ITransfert
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "Type"
        /// </summary>
        TransfertTypeEnum Type { get; set; }
        /// <summary>
        /// "Started"
        /// </summary>
        string Started { get; set; }
        /// <summary>
        /// "Ended"
        /// </summary>
        string Ended { get; set; }
        /// <summary>
        /// "Statut"
        /// </summary>
        TransfertStatutEnum Statut { get; set; }
        /// <summary>
        /// "MessageErreur"
        /// </summary>
        string MessageErreur { get; set; }
		#endregion

    }
}
