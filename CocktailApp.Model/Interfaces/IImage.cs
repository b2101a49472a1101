using System;
using CocktailApp.Model.Enums;

namespace CocktailApp.Model.Interfaces
{
    /// <summary>
    /// Table "image", Enregistrement physique d'une image sur le device (ce qui permet de faire le lien entre une entité principale comme "CocktailApp.Model.Entities.Theme.Logo" et un enregistrement dans la table "fichier")
    /// </summary>
    public interface IImage
    {
		#region Columns Declaration
        /// <summary>
        /// "code"
        /// </summary>
        int Code { get; set; }
        /// <summary>
        /// "Type"
        /// </summary>
        string Type { get; set; }
        /// <summary>
        /// "CodeFichier"
        /// </summary>
        int CodeFichier { get; set; }
        /// <summary>
        /// "Extension"
        /// </summary>
        string Extension { get; set; }
        /// <summary>
        /// "Ordre"
        /// </summary>
        int Ordre { get; set; }
        /// <summary>
        /// "TsReference"
        /// </summary>
        string TsReference { get; set; }
        /// <summary>
        /// "Nom"
        /// </summary>
        string Nom { get; set; }
		#endregion

    }
}
