/*
 * Holds build identification constants and derives version strings from them with the invariant
 * culture, so the strings don't depend on the machine's locale.
 */
namespace Tobii.Internal.BuildInfo
{
    using System.Globalization;

    internal static class VersionInfo
    {
        public const string Major = "0";
        public const string Minor = "1";
        public const string Release = "0";
        public const string Build = "18";
        public const string Prefix = "";
        public const string Postfix = "trunk";
        public const string BuildDate = "2012-04-12";
        public const string BuildTime = "16:29";
        public const string RevisionNumber = "92230";
        public const string ChangeList = "92230";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";
        public const string BuildName = "0.1.0.18-trunk";

        public static string BuildNumber
        {
            get
            {
                // Joins Major, Minor and Release, giving 0.1.0 with the values above; Build is
                // left out, so AssemblyVersion and Version also return this three-part string.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                return BuildNumber;
            }
        }

        public static string FullBuildNumber
        {
            get
            {
                // Appends Build to BuildNumber: 0.1.0 plus 18 gives 0.1.0.18.
                return string.Format( CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build );
            }
        }

        public static bool IsDeveloperBuild
        {
            get
            {
                // Ordinal string comparison of Build with DeveloperBuildRevision; with the values
                // above, 18 against 65534, it returns false.
                return (Build.Equals(DeveloperBuildRevision));
            }
        }

        public static string Version
        {
            get
            {
                return BuildNumber;
            }
        }
    }
}
