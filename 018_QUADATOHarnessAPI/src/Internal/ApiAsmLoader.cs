using System;
using System.IO;
using System.Reflection;
using QUADATO.Harness.API.Exceptions;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Loads the program's assemblies for an external application that uses the API: they lie in the
    /// install folder given to <see cref="HpdApi"/> (and in its Bin folder), not beside the application.
    /// </summary>
    internal class AsmLoader
    {
        private static string _resolvePath;

        public AsmLoader(string installPath)
        {
            InstallPath = installPath;
        }

        /// <summary>Folder with the program's executable and its Bin folder.</summary>
        public string InstallPath { get; }

        /// <summary>
        /// Loads the program's assemblies from the install folder and lets the runtime find the rest
        /// there (and in the Bin folder). False when the folder does not exist or an assembly fails to load.
        /// </summary>
        public bool LoadAllHpdAssemblies()
        {
            if (string.IsNullOrEmpty(InstallPath) || !Directory.Exists(InstallPath))
                return false;
            ResolveFrom(InstallPath);
            try
            {
                foreach (string file in Directory.GetFiles(InstallPath, "QUADATO.Harness.*.dll"))
                    Assembly.LoadFrom(file);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lets the runtime find the program's assemblies in the install folder (and its Bin folder) from now on. An
        /// external application needs this before <see cref="HpdApi"/>.Init creates its worker, whose classes already
        /// name them; nothing of the API past that point runs without them, so a missing folder fails here.
        /// </summary>
        internal static void ResolveFrom(string installPath)
        {
            if (string.IsNullOrEmpty(installPath) || !Directory.Exists(installPath))
                throw new HpdLoadError("Error while loading the API.") { HpdPath = installPath };
            if (_resolvePath == null)
                AppDomain.CurrentDomain.AssemblyResolve += ResolveFromInstallPath;
            _resolvePath = installPath;
        }

        private static Assembly ResolveFromInstallPath(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            foreach (string folder in new[] { _resolvePath, Path.Combine(_resolvePath, "Bin") })
            {
                string path = Path.Combine(folder, fileName);
                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }
            return null;
        }
    }
}
