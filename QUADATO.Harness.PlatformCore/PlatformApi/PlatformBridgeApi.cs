// The bridge to the electrical platform's program (021 PlatformProjectLoader for
// .elk/.ell projects, P8ImportPanel for the panel layout's STEP files, 019 LoadPlatformPathsEventArgs).
// Stand-in: the platform's program is not on this machine, so the bridge is never connected: it reads
// no project (null), exports no STEP file and knows no platform paths; no platform product is
// installed (PlatformUtils, 021 P8ImportProjectSelection).
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.Common;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectImport;

namespace QUADATO.Harness.PlatformCore.PlatformApi
{
    public class PlatformBridgeApi : IPlatformProject
    {
        public static PlatformBridgeApi Instance => Singleton<PlatformBridgeApi>.Instance;

        /// <summary>
        /// Whether the platform's program is running and reachable.
        /// </summary>
        public bool IsConnected => false;

        /// <summary>
        /// The platform's bin folder the bridge starts the program from.
        /// </summary>
        public string QuadatoBinPath { get; private set; }

        public void SetQuadatoBinPath(string path) => QuadatoBinPath = path;

        /// <summary>
        /// A new empty folder inside the temp folder for files the platform writes.
        /// </summary>
        public static string GetTempDirWithinTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        public PlatformObjects LoadPlatformProjectData(string projectPath) => null;

        public ProjectImportFilter LoadImportFilter(string projectPath) => null;

        /// <summary>
        /// The STEP files the platform exports for the items of a layout space (item id -> files);
        /// without the platform none.
        /// </summary>
        public Dictionary<string, List<string>> GetEnclosureSteps(string projectPath, string layoutSpaceName, IEnumerable<string> itemIds, string targetDir, bool closeProject) =>
            new Dictionary<string, List<string>>();

        /// <summary>
        /// The platform's folders (pathData, pathDocuments ...); without the platform none.
        /// </summary>
        public Dictionary<string, string> GetPathMap() => new Dictionary<string, string>();
    }

    public static class PlatformUtils
    {
        /// <summary>
        /// The installed platform products: name -> bin folder. None on this machine.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetQuadatoBinPathsWithNames() => new List<KeyValuePair<string, string>>();
    }
}
