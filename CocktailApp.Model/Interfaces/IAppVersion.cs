/*
 * Describes an application version and build, each exposed as a read-only string beside three
 * settable numeric parts.
 */
using System;

namespace CocktailApp.Model.Interfaces
{
    public interface IAppVersion
    {
        string Version { get; }
        int VersionMajor { get; set; }
        int VersionMinor { get; set; }
        int VersionRelease { get; set; }

        string Build { get; }
        int BuildMajor { get; set; }
        int BuildMinor { get; set; }
        int BuildRelease { get; set; }
    }
}
