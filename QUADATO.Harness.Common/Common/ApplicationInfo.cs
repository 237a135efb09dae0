using System;
using System.Reflection;
using System.Text;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Which program of the product is running (set once at start by SetUpApplication, e.g. "HStudio",
    /// "HLibrary", "Api") and the versions its files are written with.
    /// </summary>
    public static class ApplicationInfo
    {
        /// <summary>
        /// Name of the derivation program.
        /// </summary>
        public const string DERIVATOR = "HDerivator";

        private static string _applicationName;

        public static string ApplicationName
        {
            get
            {
                if (_applicationName == null)
                {
                    Assembly entry = Assembly.GetEntryAssembly();
                    return entry != null ? entry.GetName().Name : string.Empty;
                }
                return _applicationName;
            }
        }

        public static void SetUpApplication(string applicationName)
        {
            _applicationName = applicationName;
        }

        /// <summary>
        /// Version written into project files; files of a newer version are not opened.
        /// </summary>
        public static Version CompatibilityVersion { get; set; } = new Version(1, 0, 0, 0);

        /// <summary>
        /// Version of the rendering data (stored as the UTF-8 text of a number in the "version" chunk).
        /// </summary>
        /// <remarks>
        /// The same number series as the library parts' data versions (the importer takes packages from 4001, the
        /// first upgradable data version, up to this one); the default is the data version new parts get (9007).
        /// </remarks>
        public static byte[] CompatibilityRndrVersion
        {
            get { return Encoding.UTF8.GetBytes(RenderingVersion.ToString()); }
        }

        public static int RenderingVersion { get; set; } = 9007;

        /// <summary>
        /// The oldest version of the program's API that plug-ins and API clients may be built against (018's ApiBackend
        /// refuses an older API assembly, the plug-in loader an older reference). The API assembly is built without a
        /// version (0.0.0.0), so that is the default.
        /// </summary>
        public static Version ApiCompatibilityVersion { get; set; } = new Version(0, 0, 0, 0);
    }
}
