// The file formats of the program's exchange (import and export), which the
// commands, the API and the project model ask for.
using System;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Exchange
{
    /// <summary>
    /// The file extensions (without the dot, as FlexIOBase.GetExtension gives them) that the exchange reads and
    /// writes, and the file dialog filters built from them.
    /// </summary>
    public static class ExchangeManager
    {
        /// <summary>2D drawings (the API: "Only Dwg and Dxf extensions are supported").</summary>
        public static readonly string[] Import2DExtensions = { "dxf", "dwg" };

        public static readonly string[] Export2DExtensions = { "dxf", "dwg" };

        /// <summary>3D models go through the geometry kernel, which reads and writes STEP.</summary>
        public static readonly string[] Import3DExtensions = { "stp", "step" };

        public static readonly string[] Export3DExtensions = { "stp", "step" };

        public static readonly string[] ImportImageExtensions = { "png", "jpg", "jpeg", "bmp", "gif" };

        private static readonly string[] CadExtensions = { "stp", "step", "igs", "iges" };

        /// <summary>A CAD exchange format, which carries its own units (STEP, IGES).</summary>
        public static bool IsCAD(string file)
        {
            return HasExtension(file, CadExtensions);
        }

        public static bool IsImage(string file)
        {
            return HasExtension(file, ImportImageExtensions);
        }

        /// <summary>"All supported|*.a;*.b|A|*.a|B|*.b": every format at once first, then each one.</summary>
        public static string CreateImportFilter(string[] extensions)
        {
            string all = Singleton<LRS>.Instance["Exchange", "AllSupportedFiles", "All supported files"];
            return all + "|" + string.Join(";", extensions.Select(e => "*." + e)) + "|" + CreateExportFilter(extensions);
        }

        /// <summary>"A|*.a|B|*.b": one entry per format (a file is saved in one format).</summary>
        public static string CreateExportFilter(string[] extensions)
        {
            return string.Join("|", extensions.Select(e => e.ToUpperInvariant() + "|*." + e));
        }

        private static bool HasExtension(string file, string[] extensions)
        {
            string ext = FlexIOBase.GetExtension(file ?? string.Empty);
            return extensions.Any(e => string.Equals(e, ext, StringComparison.OrdinalIgnoreCase));
        }
    }
}
