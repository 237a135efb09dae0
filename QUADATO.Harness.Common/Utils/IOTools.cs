using System;
using System.IO;

namespace QUADATO.Harness.Common.Utils
{
    /// <summary>
    /// Small path and file helpers.
    /// </summary>
    public static class IOTools
    {
        public static string Build(params string[] parts)
        {
            string result = string.Empty;
            foreach (string p in parts)
            {
                if (!string.IsNullOrEmpty(p))
                {
                    result = result.Length == 0 ? p : Path.Combine(result, p.TrimStart('\\', '/'));
                }
            }
            return result;
        }

        /// <summary>The folder part of a path.</summary>
        public static string GetDir(string path)
        {
            return Path.GetDirectoryName(path);
        }

        /// <summary>The file name part of a path.</summary>
        public static string GetFile(string path)
        {
            return Path.GetFileName(path);
        }

        /// <summary>The extension without the dot.</summary>
        public static string GetExtension(string path)
        {
            return (Path.GetExtension(path) ?? string.Empty).TrimStart('.');
        }

        public static bool DirExists(string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        /// <summary>True when a file or folder of that path exists.</summary>
        public static bool Exists(string path)
        {
            return !string.IsNullOrEmpty(path) && (File.Exists(path) || Directory.Exists(path));
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static DateTime GetLastModifiedDate(string path)
        {
            return Directory.Exists(path) ? Directory.GetLastWriteTime(path) : File.GetLastWriteTime(path);
        }
    }
}
