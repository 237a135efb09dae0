using System;
using System.IO;
using System.Reflection;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Loads the program's assemblies for an external application that uses the API: they lie in the
    /// install folder given to <see cref="HpdApi"/> (and in its Bin folder), not beside the application.
    /// </summary>
    internal class AsmLoader
    {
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
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromInstallPath;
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

        private Assembly ResolveFromInstallPath(object sender, ResolveEventArgs args)
        {
            string fileName = new AssemblyName(args.Name).Name + ".dll";
            foreach (string folder in new[] { InstallPath, Path.Combine(InstallPath, "Bin") })
            {
                string path = Path.Combine(folder, fileName);
                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }
            return null;
        }
    }
}
