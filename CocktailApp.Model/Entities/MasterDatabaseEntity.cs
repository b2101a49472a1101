/*
 * Holds one row of the MasterDatabase table, with version and build strings and two version
 * markers. An IMasterDatabase is copied in for saving.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("MasterDatabase")]
public class MasterDatabaseEntity : EntityBase, IMasterDatabase
{
    public MasterDatabaseEntity()
    {
    }

    public MasterDatabaseEntity(IMasterDatabase masterDatabase)
    {
        Code = masterDatabase.Code;
        Version = masterDatabase.Version;
        Build = masterDatabase.Build;
        LastVerificationPublishedVersion = masterDatabase.LastVerificationPublishedVersion;
        LastIgnoredVersion = masterDatabase.LastIgnoredVersion;
    }

    [PrimaryKey]
    public int Code { get; set; }
    /// <summary>
    /// Version strings are stored as given, so any comparison between versions is left to the code
    /// that reads them.
    /// </summary>
    public string Version { get; set; }
    public string Build { get; set; }
    public string LastVerificationPublishedVersion { get; set; }
    public string LastIgnoredVersion { get; set; }
}
