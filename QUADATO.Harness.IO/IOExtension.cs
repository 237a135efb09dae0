using System;

namespace QUADATO.Harness.Common.Extensions
{
    using QUADATO.Harness.IO;

    /// <summary>
    /// File helpers on path strings (in the IO assembly, namespace of the other extensions).
    /// </summary>
    public static class IOExtension
    {
        public static bool FileExists(this string path)
        {
            return FlexIOBase.FileExists(path);
        }

        public static bool IsLocked(this string path)
        {
            return FlexIOBase.IsLocked(path);
        }

        public static DateTime GetFileTime(this string path, FILE_TIME which)
        {
            return FlexIOBase.GetFileTime(path, which);
        }

        public static void DeleteFile(this string path, bool force)
        {
            FlexIOBase.DeleteFile(path, force);
        }

        /// <summary>The file name (with extension) of the path.</summary>
        public static string GetFileName(this string path)
        {
            return FlexIOBase.GetFileName(path);
        }

        /// <summary>The folder the path lies in.</summary>
        public static string GetParentPath(this string path)
        {
            return FlexIOBase.GetParentPath(path);
        }
    }
}
