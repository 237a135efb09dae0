// The export of an article's 3D macro as a STEP file (017 Cmd3DImportGeometryFromP8R).
// Stand-in: the export is done by the electrical platform's program, which is not on this machine, so
// no file is made and the export reports failure (null), which the caller handles as a failed export.
using QUADATO.Harness.Common;

namespace QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers
{
    public static class P8GeometryImporter
    {
        /// <summary>
        /// The STEP file of the article's 3D macro; null when the export failed.
        /// </summary>
        public static string ExportStep(string partNumber, string partVariant)
        {
            Log.Write($"STEP export of '{partNumber}' ({partVariant}) needs the electrical platform, which is not available.", Log.VerbosityLevel.Warning);
            return null;
        }
    }
}
