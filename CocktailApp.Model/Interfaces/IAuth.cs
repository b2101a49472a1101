/*
 * Carries an authentication token with the user's permissions and display settings.
 */
using System.Collections.Generic;

namespace CocktailApp.Model.Interfaces
{
    public interface IAuth
    {
        string Token { get; set; }
        /// <summary>
        /// Authorized client codes come as IEnumerable&lt;int&gt; here, whereas UtilisateurDTO
        /// stores the same-named member as a string, so copying between them needs a conversion.
        /// </summary>
        IEnumerable<int> CodesClientsAutorises { get; set; }
        string AutorisationChoixUnite { get; set; }
        string AutorisationAffichageTarif { get; set; }
        string DeviceId { get; set; }
        string AutoriseChangeMotdePasse { get; set; }
        string AfficheArticlesT { get; set; }
        int CodeTheme { get; set; }
        int CodeTarif { get; set; }
        string AffichagePanier { get; set; }
        string AutorisationFactures { get; set; }
        string UrlCatalogueExterne { get; set; }
        string CatalogueExterneTelechargeable { get; set; }
        string CommandeImmediate { get; set; }
        string TriRegroupements { get; set; }
    }
}
