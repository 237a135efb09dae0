using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace QUADATO.Harness.IO
{
    /// <summary>
    /// Finds the program's assemblies that do not lie beside the program: once Init has run, an
    /// assembly the runtime cannot find is looked up in the install folder and in its "API", "EPIS"
    /// and "ImportExport" sub-folders (each one when asked for).
    /// </summary>
    public static class AsmLoader
    {
        private static readonly List<string> _folders = new List<string>();
        private static bool _hooked;

        /// <summary>Folder of the program (of the entry assembly; the application base otherwise).</summary>
        public static string InstallPath
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                return entry != null ? Path.GetDirectoryName(entry.Location) : AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public static void Init(bool resolveApi, bool resolveEpis, bool resolveImportExport)
        {
            lock (_folders)
            {
                _folders.Clear();
                _folders.Add(InstallPath);
                if (resolveApi)
                {
                    _folders.Add(Path.Combine(InstallPath, "API"));
                }
                if (resolveEpis)
                {
                    _folders.Add(Path.Combine(InstallPath, "EPIS"));
                }
                if (resolveImportExport)
                {
                    _folders.Add(Path.Combine(InstallPath, "ImportExport"));
                }
                if (!_hooked)
                {
                    _hooked = true;
                    AppDomain.CurrentDomain.AssemblyResolve += Resolve;
                }
            }
        }

        private static Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            string[] folders;
            lock (_folders)
            {
                folders = _folders.ToArray();
            }
            foreach (string folder in folders)
            {
                foreach (string ext in new[] { ".dll", ".exe" })
                {
                    string path = Path.Combine(folder, name + ext);
                    if (File.Exists(path))
                    {
                        return Assembly.LoadFrom(path);
                    }
                }
            }
            return null;
        }
    }
}
