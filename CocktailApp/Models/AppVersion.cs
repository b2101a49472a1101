/*
 * Parses, formats and compares app versions made of a three-part version and a three-part build.
 * Comparison walks the six numbers in order, version before build.
 */
using CocktailApp.Model.Interfaces;
using System.Linq;

namespace CocktailApp.Models
{
    public class AppVersion : IAppVersion
    {
        /// <summary>
        /// A new instance on each read, so two reads are never the same reference; == still treats
        /// them as equal through Comparer.
        /// </summary>
        public static AppVersion Current => new AppVersion("1.0.0", "1.0.0");

        public AppVersion()
        {
        }

        // "majeur.mineur.release" pour la version et pour le build
        public AppVersion(string version, string build)
        {
            int[] v = Decouper(version), b = Decouper(build);
            this.VersionMajor = v[0];
            this.VersionMinor = v[1];
            this.VersionRelease = v[2];
            this.BuildMajor = b[0];
            this.BuildMinor = b[1];
            this.BuildRelease = b[2];
        }

        public string Version => $"{this.VersionMajor}.{this.VersionMinor}.{this.VersionRelease}";
        public int VersionMajor { get; set; }
        public int VersionMinor { get; set; }
        public int VersionRelease { get; set; }

        public string Build => $"{this.BuildMajor}.{this.BuildMinor}.{this.BuildRelease}";
        public int BuildMajor { get; set; }
        public int BuildMinor { get; set; }
        public int BuildRelease { get; set; }

        private static int[] Decouper(string texte)
        {
            string[] parties = (texte ?? "").Split('.');
            return Enumerable.Range(0, 3).Select(i => i < parties.Length && int.TryParse(parties[i], out int n) ? n : 0).ToArray();
        }

        private int[] Rang => new[] { this.VersionMajor, this.VersionMinor, this.VersionRelease, this.BuildMajor, this.BuildMinor, this.BuildRelease };

        /// <summary>
        /// The first non-zero pairwise comparison decides, and FirstOrDefault yields 0 when all six
        /// match: version 1.2.0 against 1.10.0 compares 2 with 10 and gives -1, whatever the
        /// builds.
        /// </summary>
        private static int Comparer(AppVersion a, AppVersion b) => a.Rang.Zip(b.Rang, (x, y) => x.CompareTo(y)).FirstOrDefault(c => c != 0);

        /// <summary>
        /// Two nulls are equal; exactly one null is unequal.
        /// </summary>
        public static bool operator ==(AppVersion a, AppVersion b) => ReferenceEquals(a, b) || (!(a is null) && !(b is null) && Comparer(a, b) == 0);
        public static bool operator !=(AppVersion a, AppVersion b) => !(a == b);
        public static bool operator <=(AppVersion a, AppVersion b) => Comparer(a, b) <= 0;
        public static bool operator >=(AppVersion a, AppVersion b) => Comparer(a, b) >= 0;

        public override bool Equals(object obj) => obj is AppVersion autre && this == autre;

        /// <summary>
        /// Hashes the formatted strings, so versions that compare equal hash alike.
        /// </summary>
        public override int GetHashCode() => this.Version.GetHashCode() ^ this.Build.GetHashCode();
    }
}
