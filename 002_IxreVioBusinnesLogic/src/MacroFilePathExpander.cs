/*
 * Resolves a macro file reference to a path by probing through the injected IFileSystemService. It
 * tries the path as given, then that path combined with the macro directory, then the combined
 * path with each of the extensions .ema, .emp and .ems appended. A path found by either of the
 * first two probes must also carry one of those extensions.
 */
using System;
using System.IO;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Expands macro paths
    /// </summary>
    public class MacroFilePathExpander : IMacroFilePathExpander
    {
        private readonly string _macroDirctory;
        private readonly IFileSystemService _fileSystemService;
        private readonly string[] _extensions = { ".ema", ".emp", ".ems" };

        public MacroFilePathExpander(string macroDirctory, IFileSystemService fileSystemService)
        {
            if (fileSystemService == null)
            {
                throw new ArgumentNullException(nameof(fileSystemService));
            }

            _macroDirctory = macroDirctory;
            _fileSystemService = fileSystemService;
        }

        /// <summary>
        /// Prüft ob der Pfad existiert. Wenn nicht, prüft der Dateiname im Makropfad. Wenn existiert, ist dieses das richtige Pfad.
        /// Wenn nicht, prüft Makroendung von .ema, emp und ems
        /// </summary>
        /// <param name="macroFilePath">Makropfad</param>
        /// <returns>Den letzten existierenden Makropfad</returns>
        public string ExpandPath(string macroFilePath)
        {
            var newPath = macroFilePath;
            var ext = true;
            if (!_fileSystemService.FileExists(newPath))
            {
                // If macroFilePath is rooted, Path.Combine returns it unchanged, so this probe
                // repeats the first one.
                var temp = Path.Combine(_macroDirctory, macroFilePath);
                if (_fileSystemService.FileExists(temp))
                {
                    newPath = temp;
                }
                else
                {
                    // Extensions are tried in array order and the first existing file wins. For
                    // example, "Pump" with no dir\Pump or dir\Pump.ema but an existing
                    // dir\Pump.emp yields dir\Pump.emp. If none exists, the original macroFilePath
                    // is returned unchanged.
                    foreach(var item in _extensions)
                    {
                        var pathWithExtension = temp + item;
                        if (_fileSystemService.FileExists(pathWithExtension))
                        {
                            newPath = pathWithExtension;
                            break;
                        }
                    }
                    // Paths from the extension loop skip the extension check below, since the
                    // appended extension is already one of the allowed ones.
                    ext = false;
                }
            }

            // The check is case-insensitive: "Pump.EMA" passes, while "Pump.txt" or a path without
            // extension throws.
            if (ext && !CheckMacroExtension(newPath))
            {
                throw new ArgumentException($"Wrong macro file '{macroFilePath}' extension");
            }

            return newPath;
        }

        private bool CheckMacroExtension(string macroFilePath)
        {
            var ext = Path.GetExtension(macroFilePath);
            foreach(var item in _extensions)
            {
                if (!string.IsNullOrEmpty(ext) && ext.Equals(item, StringComparison.OrdinalIgnoreCase)) 
                {
                    return true;
                }
            }

            return false;
        }
    }
}
