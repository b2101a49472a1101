/*
 * Holds one user's settings as bindable properties and derives company data from them. Each setter
 * stores its value and raises a change notification. The copy constructor fills all thirty backing
 * fields from an IUtilisateur. CodeSociete drives the computed Societe, which queries the profile
 * database on every read. NomSociete reads through Societe, PictureData uses Societe's code to
 * find and cache the company picture bytes, and PictureStream turns those bytes into an image
 * source or falls back to an embedded logo.
 */
using System;
using System.IO;
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Commons;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Services;
using CocktailApp.ViewModels;
using Xamarin.Forms;

namespace CocktailApp.ViewModelWrappers
{
    /// <summary>
    /// A wrapper over an IUtilisateur that a view can bind to, because each property change is
    /// announced through BaseViewModel's RaisePropertyChanged.
    /// </summary>
    public class UtilisateurViewModelWrapper : BaseViewModel, IUtilisateur
    {
        private int _Code;
        private string _ServerHost;
        private string _ServerPort;
        private string _ServerProtocol;
        private string _ServerUri;
        private string _CodeSociete;
        private string _Email;
        private string _Password;
        private int _DernierCodeClient;
        private string _ImprimanteTicket;
        private bool _PremiereConnexion;
        private string _ServerName;
        private string _DernierLogin;
        private string _CodesClientsAutorises;
        private string _AutorisationChoixUnite;
        private string _AutorisationAffichageTarif;
        private string _DeviceId;
        private string _AutoriseChangeMotdePasse;
        private string _AfficheArticlesT;
        private int _CodeTheme;
        private bool _ModeDemo;
        private int _CodeTarif;
        private string _AffichagePanier;
        private string _AutorisationFactures;
        private string _UrlCatalogueExterne;
        private string _CatalogueExterneTelechargeable;
        private string _CommandeImmediate;
        private string _AppCenterUUID;
        private string _OneSignalPlayerID;
        private string _TriRegroupements;

        /// <summary>
        /// Leaves every field at its default: null strings, zero for the int codes and false for
        /// the two flags.
        /// </summary>
        public UtilisateurViewModelWrapper()
        {
        }

        /// <summary>
        /// Copies each of the thirty values one by one through the public setters, so each
        /// assignment also raises its notification. The new wrapper keeps its own fields, and later
        /// setter calls on it change only this object.
        /// </summary>
        public UtilisateurViewModelWrapper(IUtilisateur utilisateur)
        {
            this.Code = utilisateur.Code;
            this.ServerHost = utilisateur.ServerHost;
            this.ServerPort = utilisateur.ServerPort;
            this.ServerProtocol = utilisateur.ServerProtocol;
            this.ServerUri = utilisateur.ServerUri;
            this.CodeSociete = utilisateur.CodeSociete;
            this.Email = utilisateur.Email;
            this.Password = utilisateur.Password;
            this.DernierCodeClient = utilisateur.DernierCodeClient;
            this.ImprimanteTicket = utilisateur.ImprimanteTicket;
            this.PremiereConnexion = utilisateur.PremiereConnexion;
            this.ServerName = utilisateur.ServerName;
            this.DernierLogin = utilisateur.DernierLogin;
            this.CodesClientsAutorises = utilisateur.CodesClientsAutorises;
            this.AutorisationChoixUnite = utilisateur.AutorisationChoixUnite;
            this.AutorisationAffichageTarif = utilisateur.AutorisationAffichageTarif;
            this.DeviceId = utilisateur.DeviceId;
            this.AutoriseChangeMotdePasse = utilisateur.AutoriseChangeMotdePasse;
            this.AfficheArticlesT = utilisateur.AfficheArticlesT;
            this.CodeTheme = utilisateur.CodeTheme;
            this.ModeDemo = utilisateur.ModeDemo;
            this.CodeTarif = utilisateur.CodeTarif;
            this.AffichagePanier = utilisateur.AffichagePanier;
            this.AutorisationFactures = utilisateur.AutorisationFactures;
            this.UrlCatalogueExterne = utilisateur.UrlCatalogueExterne;
            this.CatalogueExterneTelechargeable = utilisateur.CatalogueExterneTelechargeable;
            this.CommandeImmediate = utilisateur.CommandeImmediate;
            this.AppCenterUUID = utilisateur.AppCenterUUID;
            this.OneSignalPlayerID = utilisateur.OneSignalPlayerID;
            this.TriRegroupements = utilisateur.TriRegroupements;
        }

        /// <summary>
        /// Like every setter here, it assigns and notifies without comparing with the old value, so
        /// setting the same value again still makes bindings refresh.
        /// </summary>
        public int Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
                RaisePropertyChanged(nameof(Code));
            }
        }

        public string ServerHost
        {
            get
            {
                return _ServerHost;
            }
            set
            {
                _ServerHost = value;
                RaisePropertyChanged(nameof(ServerHost));
            }
        }

        public string ServerPort
        {
            get
            {
                return _ServerPort;
            }
            set
            {
                _ServerPort = value;
                RaisePropertyChanged(nameof(ServerPort));
            }
        }

        public string ServerProtocol
        {
            get
            {
                return _ServerProtocol;
            }
            set
            {
                _ServerProtocol = value;
                RaisePropertyChanged(nameof(ServerProtocol));
            }
        }

        public string ServerUri
        {
            get
            {
                return _ServerUri;
            }
            set
            {
                _ServerUri = value;
                RaisePropertyChanged(nameof(ServerUri));
            }
        }

        public string CodeSociete
        {
            get
            {
                return _CodeSociete;
            }
            set
            {
                _CodeSociete = value;
                RaisePropertyChanged(nameof(CodeSociete));
                // Societe has no field of its own and is computed from CodeSociete, so this second
                // notification makes bindings re-read Societe, and run its database lookup again,
                // after a company change. NomSociete and PictureStream get no notification here.
                RaisePropertyChanged(nameof(Societe));
            }
        }

        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
                RaisePropertyChanged(nameof(Email));
            }
        }

        public string Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                RaisePropertyChanged(nameof(Password));
            }
        }

        public int DernierCodeClient
        {
            get
            {
                return _DernierCodeClient;
            }
            set
            {
                _DernierCodeClient = value;
                RaisePropertyChanged(nameof(DernierCodeClient));
            }
        }

        public string ImprimanteTicket
        {
            get
            {
                return _ImprimanteTicket;
            }
            set
            {
                _ImprimanteTicket = value;
                RaisePropertyChanged(nameof(ImprimanteTicket));
            }
        }

        public bool PremiereConnexion
        {
            get
            {
                return _PremiereConnexion;
            }
            set
            {
                _PremiereConnexion = value;
                RaisePropertyChanged(nameof(PremiereConnexion));
            }
        }

        public string ServerName
        {
            get
            {
                return _ServerName;
            }
            set
            {
                _ServerName = value;
                RaisePropertyChanged(nameof(ServerName));
            }
        }

        public string DernierLogin
        {
            get
            {
                return _DernierLogin;
            }
            set
            {
                _DernierLogin = value;
                RaisePropertyChanged(nameof(DernierLogin));
            }
        }

        public string CodesClientsAutorises
        {
            get
            {
                return _CodesClientsAutorises;
            }
            set
            {
                _CodesClientsAutorises = value;
                RaisePropertyChanged(nameof(CodesClientsAutorises));
            }
        }

        public string AutorisationChoixUnite
        {
            get
            {
                return _AutorisationChoixUnite;
            }
            set
            {
                _AutorisationChoixUnite = value;
                RaisePropertyChanged(nameof(AutorisationChoixUnite));
            }
        }

        public string AutorisationAffichageTarif
        {
            get
            {
                return _AutorisationAffichageTarif;
            }
            set
            {
                _AutorisationAffichageTarif = value;
                RaisePropertyChanged(nameof(AutorisationAffichageTarif));
            }
        }

        public string DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                _DeviceId = value;
                RaisePropertyChanged(nameof(DeviceId));
            }
        }

        public string AutoriseChangeMotdePasse
        {
            get
            {
                return _AutoriseChangeMotdePasse;
            }
            set
            {
                _AutoriseChangeMotdePasse = value;
                RaisePropertyChanged(nameof(AutoriseChangeMotdePasse));
            }
        }

        public string AfficheArticlesT
        {
            get
            {
                return _AfficheArticlesT;
            }
            set
            {
                _AfficheArticlesT = value;
                RaisePropertyChanged(nameof(AfficheArticlesT));
            }
        }

        public int CodeTheme
        {
            get
            {
                return _CodeTheme;
            }
            set
            {
                _CodeTheme = value;
                RaisePropertyChanged(nameof(CodeTheme));
            }
        }

        public bool ModeDemo
        {
            get
            {
                return _ModeDemo;
            }
            set
            {
                _ModeDemo = value;
                RaisePropertyChanged(nameof(ModeDemo));
            }
        }

        public int CodeTarif
        {
            get
            {
                return _CodeTarif;
            }
            set
            {
                _CodeTarif = value;
                RaisePropertyChanged(nameof(CodeTarif));
            }
        }

        public string AffichagePanier
        {
            get
            {
                return _AffichagePanier;
            }
            set
            {
                _AffichagePanier = value;
                RaisePropertyChanged(nameof(AffichagePanier));
            }
        }

        public string AutorisationFactures
        {
            get
            {
                return _AutorisationFactures;
            }
            set
            {
                _AutorisationFactures = value;
                RaisePropertyChanged(nameof(AutorisationFactures));
            }
        }

        public string UrlCatalogueExterne
        {
            get
            {
                return _UrlCatalogueExterne;
            }
            set
            {
                _UrlCatalogueExterne = value;
                RaisePropertyChanged(nameof(UrlCatalogueExterne));
            }
        }

        public string CatalogueExterneTelechargeable
        {
            get
            {
                return _CatalogueExterneTelechargeable;
            }
            set
            {
                _CatalogueExterneTelechargeable = value;
                RaisePropertyChanged(nameof(CatalogueExterneTelechargeable));
            }
        }

        public string CommandeImmediate
        {
            get
            {
                return _CommandeImmediate;
            }
            set
            {
                _CommandeImmediate = value;
                RaisePropertyChanged(nameof(CommandeImmediate));
            }
        }

        public string AppCenterUUID
        {
            get
            {
                return _AppCenterUUID;
            }
            set
            {
                _AppCenterUUID = value;
                RaisePropertyChanged(nameof(AppCenterUUID));
            }
        }

        public string OneSignalPlayerID
        {
            get
            {
                return _OneSignalPlayerID;
            }
            set
            {
                _OneSignalPlayerID = value;
                RaisePropertyChanged(nameof(OneSignalPlayerID));
            }
        }

        public string TriRegroupements
        {
            get
            {
                return _TriRegroupements;
            }
            set
            {
                _TriRegroupements = value;
                RaisePropertyChanged(nameof(TriRegroupements));
            }
        }

        /// <summary>
        /// Computed on every read with no caching, so each access to Societe, NomSociete or an
        /// uncached PictureData costs one database query. It returns null when no company matches
        /// CodeSociete.
        /// </summary>
        public SocieteViewModelWrapper Societe
        {
            get
            {
                // A fresh AppEnvironment whose Utilisateur is this wrapper supplies the database
                // file, rather than the shared AppEnvironment.Instance.
                SocieteEntity societeEntity = SocieteBusinessModel.GetByCodeSociete(new AppEnvironment { Utilisateur = this }.GetProfileDatabaseFile(), CodeSociete);
                if (societeEntity != null)
                {
                    return new SocieteViewModelWrapper(societeEntity);
                }
                return null;
            }
        }

        /// <summary>
        /// Cache for the company picture bytes. It is filled only by a successful load in
        /// PictureData and is not cleared when CodeSociete changes, so a picture that has already
        /// loaded stays in use.
        /// </summary>
        private byte[] _PictureData;

        public byte[] PictureData
        {
            get
            {
                // The load runs only while the cache is null. A failed load leaves it null, so the
                // next read tries the lookup and the file read again.
                if (_PictureData == null)
                {
                    try
                    {
                        AppEnvironment appEnvironment = new AppEnvironment { Utilisateur = this };
                        // Looks for the first image (ordre 1) of type "SOCIETE" keyed by the
                        // company code. If Societe is null, reading Societe.Code throws, and the
                        // catch below makes the whole property return null.
                        ImageEntity imageEntity = ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(appEnvironment.GetProfileDatabaseFile(), "SOCIETE", Societe.Code, 1);
                        if (imageEntity == null)
                        {
                            // With no company-specific image, it takes the image stored under code
                            // 0 for the same type and ordre.
                            imageEntity = ImageBusinessModel.GetByTypeAndCodeFichierAndOrdre(appEnvironment.GetProfileDatabaseFile(), "SOCIETE", 0, 1);
                        }
                        // Builds the path as picture folder, separator, "societe", separator, then
                        // the image code and extension. For example, code 12 with extension "png"
                        // gives ".../societe/12.png". If neither lookup found an image,
                        // imageEntity.Code throws, and the catch handles it.
                        _PictureData = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFile(appEnvironment.GetProfilePictureFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "societe" + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + imageEntity.Code.ToString() + "." + imageEntity.Extension);
                    }
                    catch (Exception ex)
                    {
                        // Every failure, whether from the lookups or the file read, only writes
                        // its message to the console, so callers just see null.
                        Console.WriteLine(ex.Message);
                        _PictureData = null;
                    }
                }
                return _PictureData;
            }
        }

        private object _PictureStream;

        /// <summary>
        /// The image shown for the user's company. A null PictureData means the embedded
        /// application logo is used instead.
        /// </summary>
        public object PictureStream
        {
            get
            {
                if (PictureData == null)
                {
                    return ImageSource.FromResource("CocktailApp.Resources.logo_cocktailapp.png");
                }
                // The factory lambda builds a new MemoryStream over the same byte array each time
                // Xamarin.Forms opens the source, so the image can be loaded more than once.
                // PictureData is read twice in this getter, and after a successful load the second
                // read comes from the cache.
                _PictureStream = ImageSource.FromStream(() => new MemoryStream(PictureData));
                return _PictureStream;
            }
        }

        /// <summary>
        /// Gives the company name, or an empty string when it cannot be found.
        /// </summary>
        public string NomSociete
        {
            get
            {
                string name = "";
                try
                {
                    // When Societe is null, the NullReferenceException is swallowed by the empty
                    // catch and the initial "" is returned.
                    name = Societe.Nom;
                }
                catch (Exception)
                {
                }
                return name;
            }
        }
    }
}
