/*
 * Keeps a temp folder for each process name under the system temp path and hands out random file
 * and directory names inside it, creating them as requested. The folder is deleted on application
 * exit or through Clean, but only when no other process with the same name is running, since those
 * processes share the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.IO;

namespace QUADATO.Harness.Core.Serialization.Managers
{
    public static class TempFileManager
    {
        private static readonly string _tempPath;

        static TempFileManager()
        {
            // For a process named "App", the folder is "<system temp>hex\App\".
            _tempPath = Path.GetTempPath() + "hex\\" + Process.GetCurrentProcess().ProcessName + "\\";

            _tempPath = Path.GetTempPath() + "hex\\" + Process.GetCurrentProcess().ProcessName + "\\";
            if (!FlexIOBase.DirExists(_tempPath))
                TryCreateDir(_tempPath);

            // Cleanup is tied to WinForms application exit.
            Application.ApplicationExit += Application_ApplicationExit;
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        { 
            Dispose();
            // Unsubscribes after the first cleanup, so the handler runs once.
            Application.ApplicationExit -= Application_ApplicationExit;
        }

        public static void Clean()
        {
            // Same cleanup as on exit, but the exit handler stays subscribed.
            Dispose();
        }

        private static void Dispose()
        {
            Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            // A count of exactly 1 means only this process uses the shared folder, so it can be
            // deleted.
            if (processes.Length == 1)
            {
                try
                {
                    FlexIOBase.DeleteDir(_tempPath, true, false);
                }
                catch (Exception ex)
                {
                    Log.Error(ex.ToString(), Log.VerbosityLevel.Error);

                    // If deleting the whole folder fails, each file is retried on its own after
                    // its attributes are reset, so read-only files can go too. Failures are
                    // ignored.
                    if (FlexIOBase.DirExists(_tempPath))
                    {
                        System.Collections.Generic.List<string> filePaths = FlexIOBase.GetFiles(_tempPath, true);
                        foreach (string filePath in filePaths)
                        {
                            try
                            {
                                File.SetAttributes(filePath, FileAttributes.Normal);
                                File.Delete(filePath);
                            }
                            catch
                            {
                                // don't care
                            }
                        }
                    }
                }
            }
        }

        public static string CreateTempFile()
        {
            // Creation errors are swallowed, so the returned path may not exist.
            return TryCreateFile(GenerateTempFileName());
        }

        public static string CreateTempFile(string ext)
        {
            // The random extension is replaced, so "txt" gives "<random>.txt". A null ext would
            // throw in PrependDot.
            return TryCreateFile(FlexIOBase.ChangeExtension(GenerateTempFileName(), PrependDot(ext)));
        }

        public static string CreateTempDir()
        {
            return TryCreateDir(GenerateTempDirName());
        }

        public static string GenerateTempFileName(string ext = null)
        {
            // Only builds a name. Nothing is created on disk.
            string file = _tempPath + System.IO.Path.GetRandomFileName();
            if (!String.IsNullOrEmpty(ext))
                file = FlexIOBase.ChangeExtension(file, PrependDot(ext));
            return file;
        }

        public static string GenerateTempDirName()
        {
            // Drops the random extension, so the directory name has no dot.
            return _tempPath + FlexIOBase.GetFileNameWithoutExt(System.IO.Path.GetRandomFileName());
        }

        /// <summary>
        /// Returns the path whether or not the file could be created.
        /// </summary>
        private static string TryCreateFile(string path)
        {
            try
            {
                using (File.Create(path))
                {
                }
            }
            catch (Exception)
            {
            }
            return path;
        }

        /// <summary>
        /// Errors are ignored, so the static constructor does not fail if the folder cannot be
        /// made.
        /// </summary>
        private static string TryCreateDir(string path)
        {
            try
            {
                FlexIOBase.CreateDir(path);
            }
            catch (Exception)
            {
            }
            return path;
        }

        private static string PrependDot(string str)
        {
            // "txt" becomes ".txt", and ".txt" is unchanged.
            if (!str.StartsWith(".")) return "." + str;
            return str;
        }

        private static string AppendBackslash(string str)
        {
            // "dir" becomes "dir\", and a string already ending in a backslash is returned as is.
            if (!str.EndsWith(@"\")) return str + @"\";
            return str;
        }

    }
}
