using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "parametre", **doublon (car la table parametre a été crée suite à une evolution)
    /// </summary>
    public interface IParametre
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "AccisesDansPrixVente"
        /// </summary>
        string AccisesDansPrixVente { get; set; }
        /// <summary>
        /// "RegieDansPrixVente"
        /// </summary>
        string RegieDansPrixVente { get; set; }
        /// <summary>
        /// "VinsDansPrixVente"
        /// </summary>
        string VinsDansPrixVente { get; set; }
        /// <summary>
        /// "CodeTVAVignetteSS"
        /// </summary>
        string CodeTVAVignetteSS { get; set; }
        /// <summary>
        /// "TauxTVAVignetteSS"
        /// </summary>
        decimal TauxTVAVignetteSS { get; set; }
        /// <summary>
        /// "CodeTVAPort"
        /// </summary>
        string CodeTVAPort { get; set; }
        /// <summary>
        /// "TauxTVAPort"
        /// </summary>
        decimal TauxTVAPort { get; set; }
        /// <summary>
        /// "CodeTVAFacturation"
        /// </summary>
        string CodeTVAFacturation { get; set; }
        /// <summary>
        /// "TauxTVAFacturation"
        /// </summary>
        decimal TauxTVAFacturation { get; set; }
        /// <summary>
        /// "CodeTarifBase"
        /// </summary>
        int CodeTarifBase { get; set; }
        /// <summary>
        /// "DroitsFacturesGratuites"
        /// </summary>
        string DroitsFacturesGratuites { get; set; }
        /// <summary>
        /// "CodeJPZPromotion"
        /// </summary>
        string CodeJPZPromotion { get; set; }
        /// <summary>
        /// "CodeJPZRemiseQuantitative"
        /// </summary>
        string CodeJPZRemiseQuantitative { get; set; }
        /// <summary>
        /// "ApplicationRemisePrixSpecialChangementTarif"
        /// </summary>
        string ApplicationRemisePrixSpecialChangementTarif { get; set; }
        /// <summary>
        /// "ApplicationTarifClientSiExceptionInexistant"
        /// </summary>
        string ApplicationTarifClientSiExceptionInexistant { get; set; }
        /// <summary>
        /// "ApplicationPrixSpecialMajore"
        /// </summary>
        string ApplicationPrixSpecialMajore { get; set; }
        /// <summary>
        /// "DecimalesArrondiTTC"
        /// </summary>
        int DecimalesArrondiTTC { get; set; }
        /// <summary>
        /// "ArrondiTTC05"
        /// </summary>
        string ArrondiTTC05 { get; set; }
        /// <summary>
        /// "NombreColsParColis"
        /// </summary>
        int NombreColsParColis { get; set; }
        /// <summary>
        /// "IntervalleSynchronisation"
        /// </summary>
        int IntervalleSynchronisation { get; set; }
        /// <summary>
        /// "DebutSynchronisation"
        /// </summary>
        int DebutSynchronisation { get; set; }
        /// <summary>
        /// "FinSynchronisation"
        /// </summary>
        int FinSynchronisation { get; set; }
		#endregion

    }
}
