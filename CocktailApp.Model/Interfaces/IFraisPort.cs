using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "frais_port", frais de port defini les différentes grilles de prix pour le calcul des frais de livraison des clients
    /// </summary>
    public interface IFraisPort
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "libelle"
        /// </summary>
        string Libelle { get; set; }
        /// <summary>
        /// "TypeFraisPort"
        /// </summary>
        string TypeFraisPort { get; set; }
        /// <summary>
        /// "AnneeFutur"
        /// </summary>
        int AnneeFutur { get; set; }
        /// <summary>
        /// "MoisFutur"
        /// </summary>
        int MoisFutur { get; set; }
        /// <summary>
        /// "JourFutur"
        /// </summary>
        int JourFutur { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur01"
        /// </summary>
        decimal QuantiteMinimumVigueur01 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur01"
        /// </summary>
        decimal QuantiteMaximumVigueur01 { get; set; }
        /// <summary>
        /// "MontantPortVigueur01"
        /// </summary>
        decimal MontantPortVigueur01 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur02"
        /// </summary>
        decimal QuantiteMinimumVigueur02 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur02"
        /// </summary>
        decimal QuantiteMaximumVigueur02 { get; set; }
        /// <summary>
        /// "MontantPortVigueur02"
        /// </summary>
        decimal MontantPortVigueur02 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur03"
        /// </summary>
        decimal QuantiteMinimumVigueur03 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur03"
        /// </summary>
        decimal QuantiteMaximumVigueur03 { get; set; }
        /// <summary>
        /// "MontantPortVigueur03"
        /// </summary>
        decimal MontantPortVigueur03 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur04"
        /// </summary>
        decimal QuantiteMinimumVigueur04 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur04"
        /// </summary>
        decimal QuantiteMaximumVigueur04 { get; set; }
        /// <summary>
        /// "MontantPortVigueur04"
        /// </summary>
        decimal MontantPortVigueur04 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur05"
        /// </summary>
        decimal QuantiteMinimumVigueur05 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur05"
        /// </summary>
        decimal QuantiteMaximumVigueur05 { get; set; }
        /// <summary>
        /// "MontantPortVigueur05"
        /// </summary>
        decimal MontantPortVigueur05 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur06"
        /// </summary>
        decimal QuantiteMinimumVigueur06 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur06"
        /// </summary>
        decimal QuantiteMaximumVigueur06 { get; set; }
        /// <summary>
        /// "MontantPortVigueur06"
        /// </summary>
        decimal MontantPortVigueur06 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur07"
        /// </summary>
        decimal QuantiteMinimumVigueur07 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur07"
        /// </summary>
        decimal QuantiteMaximumVigueur07 { get; set; }
        /// <summary>
        /// "MontantPortVigueur07"
        /// </summary>
        decimal MontantPortVigueur07 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur08"
        /// </summary>
        decimal QuantiteMinimumVigueur08 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur08"
        /// </summary>
        decimal QuantiteMaximumVigueur08 { get; set; }
        /// <summary>
        /// "MontantPortVigueur08"
        /// </summary>
        decimal MontantPortVigueur08 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur09"
        /// </summary>
        decimal QuantiteMinimumVigueur09 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur09"
        /// </summary>
        decimal QuantiteMaximumVigueur09 { get; set; }
        /// <summary>
        /// "MontantPortVigueur09"
        /// </summary>
        decimal MontantPortVigueur09 { get; set; }
        /// <summary>
        /// "QuantiteMinimumVigueur10"
        /// </summary>
        decimal QuantiteMinimumVigueur10 { get; set; }
        /// <summary>
        /// "QuantiteMaximumVigueur10"
        /// </summary>
        decimal QuantiteMaximumVigueur10 { get; set; }
        /// <summary>
        /// "MontantPortVigueur10"
        /// </summary>
        decimal MontantPortVigueur10 { get; set; }
		#endregion

    }
}
