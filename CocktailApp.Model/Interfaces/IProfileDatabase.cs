using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "profile_database", Liste des ressources de profil utilisateur (document d'aide, fiche utilisateur, logo franco, etc. ...)
    /// </summary>
    public interface IProfileDatabase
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
		#endregion

    }
}
