using System;
using System.IO;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Ermöglicht den Zugriff auf das lokale FileSystem
    /// vom H3-Plattform
    /// </summary>
    public class FileSystemService : IFileSystemService
    {
        /// <summary>
        /// Prüft ob Datei eindeutig existiert.
        /// </summary>
        /// <param name="filePath">Dateiname, dass gesucht wird.</param>
        /// <returns>Zeigt ob Datei existiert oder nicht</returns>
        public bool FileExists(string filePath)
        {
            // Null or empty input throws instead of returning false.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException("null or empty", nameof(filePath));
            }

            return File.Exists(filePath);
        }
    }
}
