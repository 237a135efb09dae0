/*
 * Sets out the backend contract for the API: start-up with caller, install path and arguments,
 * then opening, creating and restoring projects, and crash logging.
 */
using QUADATO.Harness.API.Plugins.Enums;
using QUADATO.Harness.API.Projects.Documents;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Internal
{
    internal abstract class ApiBackendBase
    {
        internal abstract bool LoadAndInitHpD(ApiCaller caller, string installPath, string[] arguments);
        internal abstract Project OpenProject(string path);
        /// <summary>
        /// CreateProject returns the new project's path, not a Project; RestoreProject returns an
        /// opened Project.
        /// </summary>
        internal abstract string CreateProject(string name, string location, List<string> variants = null, string connectionPath = null, string templatePath = null);
        internal abstract Project RestoreProject(string backupFilePath, string projectName, bool overwriteProject = true, bool cleanProjectDir = true, bool preserveBackup = false, string workingFolder = null);
        internal abstract void LogApiCrash(string message, Exception exception = null);
    }
}
