using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "transfert_ligne", Detail des transferts recus lors de la synchronisation
    /// </summary>
    public interface ITransfertLigne
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "CodeTransfert"
        /// </summary>
        int CodeTransfert { get; set; }
        /// <summary>
        /// "TableNom"
        /// </summary>
        string TableNom { get; set; }
        /// <summary>
        /// "Started"
        /// </summary>
        string Started { get; set; }
        /// <summary>
        /// "Ended"
        /// </summary>
        string Ended { get; set; }
        /// <summary>
        /// "TsReference"
        /// </summary>
        string TsReference { get; set; }
        /// <summary>
        /// "Statut"
        /// </summary>
        TransfertStatutEnum Statut { get; set; }
        /// <summary>
        /// "NombreElements"
        /// </summary>
        int NombreElements { get; set; }
        /// <summary>
        /// "MessageErreur"
        /// </summary>
        string MessageErreur { get; set; }
        /// <summary>
        /// "Partiel"
        /// </summary>
        bool Partiel { get; set; }
		#endregion

    }
}
