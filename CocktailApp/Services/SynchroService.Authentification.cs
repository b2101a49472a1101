/*
 * Builds and authenticates web-service clients for a user profile. SetUserAuthentification
 * configures a fresh CocktailWebservice from the user's server, credentials and device details.
 * Authentification logs in through that client, copies the returned rights and device id onto the
 * user, then builds a second client that carries the token. ChangePassword reuses the same setup
 * with the stored password and reduces the outcome to a boolean.
 */
using CocktailApp.Commons;
using CocktailApp.Model.Interfaces;
using CocktailApp.Models;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.WebServiceAccess.WebService;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.Services
{
    public partial class SynchroService
    {
        public SynchroService(AppEnvironment appEnvironment)
        {
            // Kept for the other parts of this partial class; the methods in this part read
            // AppEnvironment statically instead.
            _appEnvironment = appEnvironment;
        }

        // Web service du serveur de l'utilisateur, identifié par email et mot de passe (le sien si motDePasse est vide).
        public CocktailWebservice SetUserAuthentification(IUtilisateur utilisateur, CancellationToken cancellationToken, string motDePasse, bool oneShot)
        {
            // A new client is created on each call, so settings applied to an earlier client never
            // carry over.
            var cocktailWebservice = new CocktailWebservice(utilisateur.ServerHost, utilisateur.ServerPort, utilisateur.ServerProtocol, utilisateur.ServerUri, utilisateur.CodeSociete, AppConstants.ApplicationId, cancellationToken);
            cocktailWebservice.SetAuthUser(utilisateur.Email, string.IsNullOrEmpty(motDePasse) ? utilisateur.Password : motDePasse, oneShot);
            cocktailWebservice.SetAppVersion(AppVersion.Current);
            cocktailWebservice.SetDeviceInfo(AppEnvironment.DeviceInfo);
            cocktailWebservice.SetDeviceId(utilisateur.DeviceId);
            // The device counts as new only while no DeviceId is stored. After Authentification
            // copies auth.DeviceId onto the user, the second client built at the end reports that
            // id and is no longer marked new.
            cocktailWebservice.SetDeviceNew(string.IsNullOrEmpty(utilisateur.DeviceId));
            cocktailWebservice.SetAppCenterUUID(utilisateur.AppCenterUUID);
            cocktailWebservice.SetOneSignalPlayerID(utilisateur.OneSignalPlayerID);
            return cocktailWebservice;
        }

        // Connexion : les droits renvoyés par le serveur sont recopiés dans l'utilisateur, puis le jeton sert aux appels suivants.
        public async Task<CocktailWebservice> Authentification(IUtilisateur utilisateur, CancellationToken cancellationToken, string motDePasse, bool oneShot)
        {
            CocktailWebservice cocktailWebservice = SetUserAuthentification(utilisateur, cancellationToken, motDePasse, oneShot);
            IAuth auth = await AuthApiManager.Login(cocktailWebservice);

            // A null list from the server becomes an empty string; for example, the codes 12 and
            // 40 are stored as "12,40".
            utilisateur.CodesClientsAutorises = string.Join(",", auth.CodesClientsAutorises ?? new int[0]);
            utilisateur.AutorisationChoixUnite = auth.AutorisationChoixUnite;
            utilisateur.AutorisationAffichageTarif = auth.AutorisationAffichageTarif;
            utilisateur.DeviceId = auth.DeviceId;
            utilisateur.AutoriseChangeMotdePasse = auth.AutoriseChangeMotdePasse;
            utilisateur.AfficheArticlesT = auth.AfficheArticlesT;
            utilisateur.CodeTheme = auth.CodeTheme;
            utilisateur.CodeTarif = auth.CodeTarif;
            utilisateur.AffichagePanier = auth.AffichagePanier;
            utilisateur.AutorisationFactures = auth.AutorisationFactures;
            utilisateur.UrlCatalogueExterne = auth.UrlCatalogueExterne;
            utilisateur.CatalogueExterneTelechargeable = auth.CatalogueExterneTelechargeable;
            utilisateur.CommandeImmediate = auth.CommandeImmediate;
            utilisateur.TriRegroupements = auth.TriRegroupements;

            cocktailWebservice = SetUserAuthentification(utilisateur, cancellationToken, motDePasse, oneShot); // un client neuf : son délai (SetTimeout) peut encore changer
            cocktailWebservice.SetAuthToken(auth.Token);
            return cocktailWebservice;
        }

        public async Task<bool> ChangePassword(IUtilisateur utilisateur, string newPassword)
        {
            try
            {
                // An empty password means the user's stored Password authenticates the call.
                CocktailWebservice cocktailWebservice = SetUserAuthentification(utilisateur, CancellationToken.None, "", true);
                // The result is true only when the server's answer is exactly "success"; any other
                // text gives false.
                return await UtilisateurApiManager.ChangePassword(cocktailWebservice, newPassword) == "success";
            }
            catch (Exception)
            {
                // Every exception, including a network failure, is reported as false rather than
                // thrown.
                return false;
            }
        }
    }
}
