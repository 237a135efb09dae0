// Stand-in for the EPIS suite's resource manager (Quadato.Utils.Resources), written from its one caller, 020
// EPISInfo.InitResourceManager, which reaches it by reflection: Init names the suite's resource assembly and the base
// name of its texts, Instance is the one manager, LanguageShortName the language the suite's texts are shown in.
namespace Quadato.Utils.Resources
{
    public class ResourceManager
    {
        private static ResourceManager _instance;

        private ResourceManager(string resourceAssembly, string baseName)
        {
            ResourceAssembly = resourceAssembly;
            BaseName = baseName;
        }

        /// <summary>The one manager, made by Init; null before it.</summary>
        public static ResourceManager Instance => _instance;

        /// <summary>The file name of the suite's resource assembly.</summary>
        public string ResourceAssembly { get; }

        /// <summary>The base name of the suite's texts in that assembly.</summary>
        public string BaseName { get; }

        /// <summary>The two-letter code of the language the suite's texts are shown in.</summary>
        public string LanguageShortName { get; set; }

        /// <summary>Makes the one manager over the resource assembly and base name (a later call replaces it).</summary>
        public static void Init(string resourceAssembly, string baseName)
        {
            _instance = new ResourceManager(resourceAssembly, baseName);
        }
    }
}
