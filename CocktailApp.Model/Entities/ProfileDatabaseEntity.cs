/*
 * Holds one sqlite-net row of the ProfileDatabase table, keyed by Code, with Version and Build
 * kept as plain text; the second constructor copies all three from an IProfileDatabase.
 */
namespace CocktailApp.Model.Entities;

using CocktailApp.Model.Interfaces;

using SQLite;

[Table("ProfileDatabase")]
public class ProfileDatabaseEntity : EntityBase, IProfileDatabase
{
    public ProfileDatabaseEntity()
    {
    }

    public ProfileDatabaseEntity(IProfileDatabase profileDatabase)
    {
        Code = profileDatabase.Code;
        Version = profileDatabase.Version;
        Build = profileDatabase.Build;
    }

    [PrimaryKey]
    public int Code { get; set; }
    public string Version { get; set; }
    public string Build { get; set; }
}
