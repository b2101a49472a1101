/*
 * Holds the app-wide session state (the current user, client and parameters) behind a lazily
 * created shared instance. From that state it builds on-device paths for a single master database
 * and for a per-user profile folder that holds a database, picture and invoice subfolder. Path
 * getters resolve IFileUtility from the dependency container and create each folder as they build
 * its path. The two create methods compare the version row stored in each database with
 * AppVersion.Current, and they only create tables and rewrite that row when the two differ.
 * Profile operations depend on Utilisateur being set first. Create, drop and copy operations share
 * one static lock, so they never interleave with each other.
 */
using CocktailApp.Business.Database.BusinessModels;
using CocktailApp.Model.Entities;
using CocktailApp.Model.Interfaces;
using CocktailApp.Model.Models;
using CocktailApp.Models;
using CocktailApp.Services;
using System.Collections.Generic;

namespace CocktailApp.Commons
{
    /// <summary>
    /// Class AppEnvironment.
    /// </summary>
    public partial class AppEnvironment
    {
        /// <summary>
        /// The instance
        /// </summary>
        private static AppEnvironment _instance = null;

        /// <summary>
        /// The instance lock
        /// </summary>
        private static object _instanceLock = new object();

        /// <summary>
        /// The database lock
        /// </summary>
        private static object _databaseLock = new object();


        /// <summary>
        /// Initializes a new instance of the <see cref="AppEnvironment"/> class.
        /// </summary>
        public AppEnvironment()
        {
            // Empty.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppEnvironment" /> class.
        /// </summary>
        /// <param name="appEnvironment">The application environment.</param>
        public AppEnvironment(AppEnvironment appEnvironment)
        {
            // Only these three properties are copied, so Notifications starts out null on the new
            // object.
            this.Utilisateur = appEnvironment.Utilisateur;
            this.Client = appEnvironment.Client;
            this.Parametre = appEnvironment.Parametre;
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static AppEnvironment Instance
        {
            get
            {
                // Every read takes the lock, so two threads racing on the first access still end
                // up with one shared object; the cost is a lock on each read.
                lock (_instanceLock)
                {
                    // The public constructor still allows other instances, but this property
                    // always hands back the same one once it is created.
                    if (_instance == null)
                        _instance = new AppEnvironment();

                    return _instance;
                }
            }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public IUtilisateur Utilisateur { get; set; }

        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>The client.</value>
        public IClient Client { get; set; }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public IParametre Parametre { get; set; }

        /// <summary>
        /// Gets or sets the notifications.
        /// </summary>
        /// <value>The notifications.</value>
        public Stack<INotificationPush> Notifications { get; set; }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <value>The device information.</value>
        public static IDeviceInfo DeviceInfo
        {
            get
            {
                // A new DeviceInfo is built on every read, and IDeviceService is resolved once per
                // field, so each access reflects the service's current values rather than a cached
                // snapshot.
                return new DeviceInfo()
                {
                    OS = DependencyEnvironment.Container.GetInstance<IDeviceService>().OS,
                    OSVersion = DependencyEnvironment.Container.GetInstance<IDeviceService>().OSVersion,
                    Manufacturer = DependencyEnvironment.Container.GetInstance<IDeviceService>().Manufacturer,
                    Model = DependencyEnvironment.Container.GetInstance<IDeviceService>().Model,
                };
            }
        }

        /// <summary>
        /// Gets the master database file.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetMasterDatabaseFile() => DependencyEnvironment.Container.GetInstance<IFileUtility>().GetPersonalFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "master.db3";

        /// <summary>
        /// Gets the profile folder.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetProfileFolder()
        {
            // Returning an empty string instead of throwing lets callers ask for profile paths
            // before anyone is signed in; every profile path getter below keeps the same rule.
            if (Utilisateur == null)
                return "";

            // For example, with personal folder "P", separator "/" and user code 42, the folder is
            // "P/profile_42".
            string folder = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetPersonalFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "profile_" + Utilisateur.Code;
            // The folder is created on every call, so callers can write into the returned path
            // without checking first.
            DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(folder);

            return folder;
        }

        /// <summary>
        /// Gets the profile database folder.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetProfileDatabaseFolder()
        {
            if (Utilisateur == null)
                return "";

            // This goes through GetProfileFolder, so the parent profile folder is created before
            // this subfolder; with the example above it gives "P/profile_42/database".
            string folder = GetProfileFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "database";
            DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(folder);

            return folder;
        }

        /// <summary>
        /// Gets the profile database file.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetProfileDatabaseFile()
        {
            if (Utilisateur == null)
                return "";

            // This ends as "P/profile_42/database/data.db3" in the example; the database folder is
            // created along the way, but the file itself is not.
            return GetProfileDatabaseFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "data.db3";
        }

        /// <summary>
        /// Gets the profile picture folder.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetProfilePictureFolder()
        {
            if (Utilisateur == null)
                return "";

            // Same pattern as the database folder: the profile folder is ensured first, then
            // "picture" beneath it is created.
            string folder = GetProfileFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "picture";
            DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(folder);

            return folder;
        }

        /// <summary>
        /// Gets the profile invoice folder.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetProfileInvoiceFolder()
        {
            if (Utilisateur == null)
                return "";

            // Same pattern again, with an "invoice" subfolder under the profile folder.
            string folder = GetProfileFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + "invoice";
            DependencyEnvironment.Container.GetInstance<IFileUtility>().CreateFolder(folder);

            return folder;
        }

        /// <summary>
        /// Creates the master database.
        /// </summary>
        public void CreateMasterDatabase()
        {
            // The shared database lock keeps this from running at the same time as a drop or copy
            // of either database file.
            lock (_databaseLock)
            {
                // The master database keeps its version in a single row with code 1; a null result
                // means the row does not exist yet.
                MasterDatabaseEntity mdb = MasterDatabaseBusinessModel.Get(GetMasterDatabaseFile(), 1);
                AppVersion newVersion = AppVersion.Current;
                // A missing row is treated as a default AppVersion, so a fresh database is
                // compared against an empty version.
                AppVersion mdbVersion = mdb == null ? new AppVersion() : new AppVersion(mdb.Version, mdb.Build);

                // Tables are only touched when the stored version differs from the running one, so
                // normal launches skip schema work.
                if (newVersion != mdbVersion)
                {
                    // Tables are created before the version row is written, so if creation throws,
                    // the old version stays stored and the next call tries again.
                    MasterDatabaseBusinessModel.CreateTable(GetMasterDatabaseFile(), false);
                    UtilisateurBusinessModel.CreateTable(GetMasterDatabaseFile(), false);

                    // A new row gets code 1 to match the lookup above; an existing row is updated
                    // in place instead.
                    if (mdb == null)
                    {
                        mdb = new MasterDatabaseEntity()
                        {
                            Code = 1,
                            Build = newVersion.Build,
                            Version = newVersion.Version
                        };
                        MasterDatabaseBusinessModel.Insert(GetMasterDatabaseFile(), mdb);
                    }
                    else
                    {
                        mdb.Build = newVersion.Build;
                        mdb.Version = newVersion.Version;
                        MasterDatabaseBusinessModel.Update(GetMasterDatabaseFile(), mdb);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the profile database.
        /// </summary>
        public void CreateProfileDatabase()
        {
            lock (_databaseLock)
            {
                // Without a signed-in user there is no profile database path, so nothing is done.
                if (Utilisateur == null)
                    return;

                // As with the master database, the version lives in a row with code 1 of this
                // profile's database.
                ProfileDatabaseEntity pdb = ProfileDatabaseBusinessModel.Get(GetProfileDatabaseFile(), 1);
                AppVersion newVersion = AppVersion.Current;
                AppVersion pdbVersion = pdb == null ? new AppVersion() : new AppVersion(pdb.Version, pdb.Build);

                if (newVersion != pdbVersion)
                {
                    // Threshold version for the Article table: profiles stored at or below it call
                    // CreateTable with true, and newer ones call it with false like every other
                    // table.
                    AppVersion v0010 = new AppVersion() { VersionMajor = 0, VersionMinor = 0, VersionRelease = 0, BuildMajor = 0, BuildMinor = 0, BuildRelease = 12 };

                    // pdbVersion is the stored version, or the default AppVersion when no row
                    // exists, so this comparison decides which call a fresh database gets.
                    if (pdbVersion <= v0010)
                        ArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), true);
                    else
                        ArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);

                    // Each business model creates its own table in the profile file; the list
                    // needs to include every table the profile uses, because this block only runs
                    // once per app version change.
                    ArticleClientBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ArticleFavoriBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ArticlePanierBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ArticleSpecificationBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ArticleSuggereBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ArticleZoneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    CategorieProfessionnelleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ClientBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    CommandeBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    CommandeCommentaireBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    CommandeDonneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    CommandeLigneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    EntrepotBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ExceptionRemiseBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ExceptionTarifBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    FactureBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    FactureLigneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    FamilleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    FraisFacturationBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    FraisPortBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ImageBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    JustificatifPrixZeroBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ListeArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ListeArticleLigneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    MarcheArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    MarcheBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    MiseEnAvantBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ParametreBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    PrixSpecialBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    // ProfileDatabaseBusinessModel's own table is created here, before the insert
                    // or update below writes the version row into it.
                    ProfileDatabaseBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    PromotionBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    RegroupementArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    RegroupementFamilleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    RemiseBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    RemiseQuantitativeBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    RemiseQuantitativeCumulBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    SocieteBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    TarifArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    TarifBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    ThemeBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    TransfertBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    TransfertLigneBusinessModel.CreateTable(GetProfileDatabaseFile(), false);
                    UniteArticleBusinessModel.CreateTable(GetProfileDatabaseFile(), false);

                    // The version row is written last, after all tables exist, so a failure
                    // partway through leaves the old version and the work is repeated on the next
                    // call.
                    if (pdb == null)
                    {
                        pdb = new ProfileDatabaseEntity()
                        {
                            Code = 1,
                            Build = newVersion.Build,
                            Version = newVersion.Version
                        };
                        ProfileDatabaseBusinessModel.Insert(GetProfileDatabaseFile(), pdb);
                    }
                    else
                    {
                        pdb.Build = newVersion.Build;
                        pdb.Version = newVersion.Version;
                        ProfileDatabaseBusinessModel.Update(GetProfileDatabaseFile(), pdb);
                    }

                    // On supprime les transferts qui ont été forcément terminés à l'arrêt de l'application
                    // On fait cela après la mise à jour de la base de données pour éviter des bug de suppression
                    TransfertLigneBusinessModel.DeleteAll(GetProfileDatabaseFile());
                    // Transfer lines are cleared before the transfers themselves, matching the
                    // parent-child order of the two tables.
                    TransfertBusinessModel.DeleteAll(GetProfileDatabaseFile());
                }
            }
        }

        /// <summary>
        /// Drops the master database.
        /// </summary>
        public void DropMasterDatabase()
        {
            // Closing the connection before deleting makes sure the file is not held open when it
            // is removed.
            lock (_databaseLock)
            {
                MasterDatabaseBusinessModel.CloseConnection(GetMasterDatabaseFile());
                DependencyEnvironment.Container.GetInstance<IFileUtility>().DeleteFile(GetMasterDatabaseFile());
            }
        }

        /// <summary>
        /// Drops the profile database.
        /// </summary>
        public void DropProfileDatabase()
        {
            lock (_databaseLock)
            {
                // Closes the connection first so the file is free to delete; if no user is set,
                // the path is an empty string.
                ProfileDatabaseBusinessModel.CloseConnection(GetProfileDatabaseFile());
                DependencyEnvironment.Container.GetInstance<IFileUtility>().DeleteFile(GetProfileDatabaseFile());
            }
        }

        /// <summary>
        /// Drops the profile folder.
        /// </summary>
        public void DropProfileFolder()
        {
            lock (_databaseLock)
            {
                // The profile database connection is closed before its whole parent folder,
                // including pictures and invoices, is deleted.
                ProfileDatabaseBusinessModel.CloseConnection(GetProfileDatabaseFile());
                DependencyEnvironment.Container.GetInstance<IFileUtility>().DeleteDirectory(GetProfileFolder());
            }
        }

        /// <summary>
        /// Copies the profile database to public folder.
        /// </summary>
        public void CopyProfileDatabaseToPublic()
        {
            lock (_databaseLock)
            {
                // The connection is closed so the copy is taken from the file as it stands on
                // disk, not while it is in use.
                ProfileDatabaseBusinessModel.CloseConnection(GetProfileDatabaseFile());
                string sourceFile = GetProfileDatabaseFile();
                // The copy keeps the source file name, so it lands as "data.db3" in the external
                // folder, and the true argument to CopyFile lets it replace an earlier copy there.
                string destinationFile = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetExternalFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFileName(sourceFile);
                DependencyEnvironment.Container.GetInstance<IFileUtility>().CopyFile(sourceFile, destinationFile, true);
            }
        }

        /// <summary>
        /// Copies the master database to public folder.
        /// </summary>
        public void CopyMasterDatabaseToPublic()
        {
            lock (_databaseLock)
            {
                ProfileDatabaseBusinessModel.CloseConnection(GetMasterDatabaseFile());
                string sourceFile = GetMasterDatabaseFile();
                // The destination uses the master file name, so this copy and the profile copy do
                // not overwrite each other.
                string destinationFile = DependencyEnvironment.Container.GetInstance<IFileUtility>().GetExternalFolder() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetDirectorySeparator() + DependencyEnvironment.Container.GetInstance<IFileUtility>().GetFileName(sourceFile);
                DependencyEnvironment.Container.GetInstance<IFileUtility>().CopyFile(sourceFile, destinationFile, true);
            }
        }

        /// <summary>
        /// Creates the utilisateur demo.
        /// </summary>
        public void CreateUtilisateurDemo()
        {
            // Looks up an existing demo user in the master database so repeated calls reuse the
            // same record instead of adding another.
            UtilisateurEntity utilisateurEntity = UtilisateurBusinessModel.GetModeDemo(GetMasterDatabaseFile());

            if (utilisateurEntity == null)
                utilisateurEntity = new UtilisateurEntity() { Code = 0 };

            // All of the demo settings below are rewritten on every call, so any changes made to
            // the demo record are reset to these values.
            utilisateurEntity.Email = "demo@demo-shop.example";
            utilisateurEntity.Password = "<DEMO_PASSWORD>";
            utilisateurEntity.CodeSociete = "SE";
            utilisateurEntity.PremiereConnexion = false;
            utilisateurEntity.ServerName = "DEMO";
            utilisateurEntity.ModeDemo = true;
            utilisateurEntity.CodesClientsAutorises = "1,2";
            utilisateurEntity.AutorisationChoixUnite = "T";
            utilisateurEntity.AutorisationAffichageTarif = "O";
            utilisateurEntity.AutoriseChangeMotdePasse = "N";
            utilisateurEntity.AfficheArticlesT = "N";
            utilisateurEntity.CodeTheme = 1;

            // Unlike the database methods, this does not take the database lock.
            if (utilisateurEntity.Code == 0)
                UtilisateurBusinessModel.Insert(GetMasterDatabaseFile(), utilisateurEntity);
            else
                UtilisateurBusinessModel.Update(GetMasterDatabaseFile(), utilisateurEntity);
        }
    }
}
