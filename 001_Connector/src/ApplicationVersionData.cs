/*
 * Reads version and platform details from the file version resource of the assembly that holds
 * this code, and caches each result in a static field. Each public property computes its value on
 * first use and then keeps it, treating an empty string as not yet computed. The version strings
 * come from the file version parts. The build number comes from the product version's private
 * part. The platform comes from the name of the assembly's folder.
 */
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Connector
{
    public static class ApplicationVersionData
    {
        private const string X64FolderPostfix = "64";
        private static string _majorVersion = "";
        private static string _fullVersion = "";
        private static string _buildNumber = "";
        private static string _platformType = "";

        public static string CurrentPlatformType
        {
            get { return string.IsNullOrEmpty(_platformType) ? _platformType = GetPlatformType() : _platformType; }
        }

        private static string GetPlatformType()
        {
            FileVersionInfo fileVersionInfo = GetCurrentAssembyFileVersionInfo();
            string directoryName = Path.GetDirectoryName(fileVersionInfo.FileName);
            // A folder whose name ends in "64", such as "bin64", gives "x64"; any other folder, or
            // a path with no directory part, gives "x86".
            if (directoryName != null && directoryName.EndsWith(X64FolderPostfix))
                return "x64";
            return "x86";
        }

        public static string FullVersion
        {
            get { return string.IsNullOrEmpty(_fullVersion) ? _fullVersion = GetFullVersion() : _fullVersion; }
        }

        public static string MajorVersion
        {
            get { return string.IsNullOrEmpty(_majorVersion) ? _majorVersion = GetMajorVersion() : _majorVersion; }
        }

        public static string BuildNumber
        {
            get { return string.IsNullOrEmpty(_buildNumber) ? _buildNumber = GetBuildNumber() : _buildNumber; }
        }

        private static FileVersionInfo GetCurrentAssembyFileVersionInfo()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(assembly.Location);
            return fileVersion;
        }

        private static string GetFullVersion()
        {
            FileVersionInfo fileVersion = GetCurrentAssembyFileVersionInfo();
            return string.Format("{0}.{1}.{2}", fileVersion.FileMajorPart, fileVersion.FileMinorPart,
                fileVersion.FileBuildPart);
        }

        private static string GetMajorVersion()
        {
            FileVersionInfo fileVersion = GetCurrentAssembyFileVersionInfo();
            return string.Format("{0}.{1}", fileVersion.FileMajorPart, fileVersion.FileMinorPart);
        }

        private static string GetBuildNumber()
        {
            FileVersionInfo fileVersion = GetCurrentAssembyFileVersionInfo();
            string versionNumber = fileVersion.ProductPrivatePart.ToString();
            return string.Format("{0}", versionNumber);
        }
    }
}
