using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "master_database", Liste des ressources disponible sur une marketplace (les articles, les promotions, les prix spéciaux, etc. ...)
    /// </summary>
    public interface IMasterDatabase
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "Version"
        /// </summary>
        string Version { get; set; }
        /// <summary>
        /// "Build"
        /// </summary>
        string Build { get; set; }
        /// <summary>
        /// "LastVerificationPublishedVersion"
        /// </summary>
        string LastVerificationPublishedVersion { get; set; }
        /// <summary>
        /// "LastIgnoredVersion"
        /// </summary>
        string LastIgnoredVersion { get; set; }
		#endregion

    }
}
