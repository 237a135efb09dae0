/*
 * Starts the Harness proD API and then opens, creates and restores projects, logging API crashes
 * along the way. Start-up runs two version checks in opposite directions. Unless the caller is
 * HarnessProD, it then runs the initialization chain. OpenProject hands the path to the worker
 * given at construction and translates any exception it throws. CreateProject checks every input
 * before anything is created on disk, builds and writes the project, then disposes it and returns
 * only its path. RestoreProject unpacks a backup with CmdUnpackProject and finishes by calling
 * OpenProject on the extracted folder, so restored projects get the same exception handling.
 */
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Plugins.Enums;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.API.Workers;
using QUADATO.Harness.Core;
using QUADATO.Harness.Actuator.Commands.Project;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.IO;
using System;
using System.Collections.Generic;
using System.IO;
using static QUADATO.Harness.Core.Utils.AppInitialization;
using QUADATO.Harness.Core.IO;

namespace QUADATO.Harness.API.Internal
{
    internal class ApiBackend : ApiBackendBase
    {
        /// <summary>
        /// Receives every OpenProject call, including the one RestoreProject makes after unpacking.
        /// </summary>
        private IHpdApiWorker _worker;

        public ApiBackend(IHpdApiWorker worker)
        {
            _worker = worker;
        }

        internal override bool LoadAndInitHpD(ApiCaller caller, string installPath, string[] arguments = null)
        {
            // The version of the assembly that holds ApplicationInfo is taken as the installed
            // Harness proD version.
            Version hpdVersion = typeof(ApplicationInfo).Assembly.GetName().Version;

            // Don't try to initalize HpD if ApiCompatibilityVersion is not satisfied.
            if (HpdApi.ApiCompatibilityVersion > hpdVersion)
            {
                throw new HpdApiVersionException(GetApiVersionExceptionText(HpdApi.ApiCompatibilityVersion, hpdVersion));
            }

            // This is the reverse check, against the oldest API version the installed program
            // accepts. Both checks run for every caller, HarnessProD included.
            CheckApiCompatibility();

            // When the caller is HarnessProD (the program itself) these startup steps are skipped entirely, so only the
            // version checks and the log line run. The order matters: logging starts before
            // argument parsing, and licensing must succeed before reflection and settings are
            // initialized.
            if (caller != ApiCaller.HarnessProD)
            {
                InitializeAsmLoader(true, true, true);
                InitializeDllReferences();
                InitializeCommon("Api");
                InitializeLRS();
                InitializeLogging("Api");

                // Each parser takes the array and returns it for the next, so they run as a chain.
                // With null arguments all three are skipped.
                if (arguments != null)
                {
                    arguments = Log.ParseArgs(arguments, Path.Combine(installPath, "HLogNetMonitor.exe"));
                    arguments = HoopsCodeGeneration.ParseArgs(arguments);
                    arguments = QUADATO.Harness.Common.Autocheck.Autocheck.ParseArgs(arguments);
                }

                // This call runs even when arguments is null, so in that case it receives null.
                arguments = RedPillMod.ParseArgs(arguments);
                // A false result stops start-up with LicensingErrorException before reflection or
                // settings are loaded.
                if (!InitializeLamparnaAPI())
                {
                    throw new LicensingErrorException("Licensing error.");
                }

                InitializeReflection();
                InitializeSettings();
            }

            Log.Write("API initialized.");

            // True is returned on every path that doesn't throw, so failures surface only as
            // exceptions.
            return true;
        }

        internal override Project OpenProject(string filename)
        {
            try
            {
                return _worker.OpenProject(filename);
            }
            catch (Exception ex)
            {
                // The original exception is not rethrown; what ExceptionResolver returns for it,
                // given WrongVersionException and FormatException, is thrown instead.
                throw ExceptionResolver.ResolveAllExceptions(ex, typeof(WrongVersionException), typeof(FormatException));
            }
        }

        internal override string CreateProject(string name, string location, List<string> variants = null, string connection = null, string templatePath = null)
        {
            // The name must be non-empty, but the location only non-null. An empty location then
            // fails the Directory.Exists check below.
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { name });
            Validations.ValidateNonNullArguments(() => new[] { location });

            if (!Directory.Exists(location))
            {                
                throw new Exceptions.DirectoryNotFoundException(location);
            }

            // The connection is optional. When given, it must carry the hxcn extension and exist,
            // and a LibPath entry in its AditionalInfo must point to an existing file.
            if (!string.IsNullOrEmpty(connection))
            {
                if (!FlexIO.GetExtension(connection).Equals("hxcn"))
                {
                    throw new FileExtensionException("Connection path must have hxcn extension.");
                }

                if (!FlexIO.FileExists(connection))
                {
                    throw new Exceptions.FileNotFoundException(connection);
                }

                string libPathKey = "LibPath";
                Connection cn = QUADATO.Harness.Core.Library.Connection.LoadFromFile(connection);
                if (cn.AditionalInfo.ContainsKey(libPathKey))
                {
                    if (!FlexIO.FileExists(cn.AditionalInfo[libPathKey].ToString()))
                    {
                        throw new Exceptions.FileNotFoundException(string.Format("Connection refers to the library '{0}' that does not exist.", cn.AditionalInfo[libPathKey]));
                    }
                }
            }

            // The template is only checked here; it is used later by SetNewProjProps.
            if (!string.IsNullOrEmpty(templatePath))
            {
                if (!FlexIO.GetExtension(templatePath).Equals("hxpt"))
                {
                    throw new FileExtensionException("Template path must have hxpt extension.");
                }

                if (!FlexIO.FileExists(templatePath))
                {
                    throw new Exceptions.FileNotFoundException(templatePath);
                }
            }

            // The name is checked against the rules of the file system that location is on.
            if (!FlexIO.IsValidFileName(name, FlexIO.GetFileSystem(location)))
            {
                throw new InvalidFileNameException("Invalid file name: '" + name + "'");
            }
            string projectLocation = FlexIO.CombinePath(location, name);
            // The project folder is location joined with name, so an existing folder of that name
            // is rejected rather than reused.
            if (FlexIO.DirExists(projectLocation))
            {
                throw new Exceptions.ArgumentException(projectLocation + " already exists.");
            }
            // Null variants default to a single Variant_1, while an empty list is kept as given.
            variants = variants ?? new List<string> { "Variant_1" };

            CreateNewProjectData data = new CreateNewProjectData()
            {
                ProjectLocation = projectLocation,
                ProjectName = name,
                ProjectVariants = variants,
                LibraryConnection = connection,
            };

            // A null result raises OperationFailedException in the else branch, so later lines
            // always have a project.
            FlexProject newProject = FlexProject.CreateProject(data.ProjectLocation, data.ProjectName, data.LibraryConnection);
            if (newProject != null)
            {
                // Properties are set and written only when Lock returns null and the Common read
                // succeeds. Otherwise no error is raised and the project stays as CreateProject
                // left it.
                if (newProject.Lock() == null && newProject.Read(DataReaderRequest.Common))
                {
                    newProject.SetNewProjProps(data, templatePath);

                    newProject.Write();
                    newProject.Release();
                }
            }
            else
            {
                throw new OperationFailedException();
            }

            // The path is read before the project's data is disposed below.
            string returnPath = newProject.Path;

            newProject.DisposeData();
            newProject.Release();
            newProject.Dispose();
            // Clearing the static current project keeps the newly created, now disposed project
            // from staying current.
            FlexProject.CurrentProject = null;
            return returnPath;
        }

        internal override Project RestoreProject(string backupFilePath, string projectName, bool overwriteProject = true, bool cleanProjectDir = true, bool preserveBackup = false, string workingFolder = null)
        {
            // Existence is checked before the extension, so a missing file with a wrong extension
            // reports FileNotFoundException.
            if (!FlexIO.FileExists(backupFilePath))
            {
                throw new Exceptions.FileNotFoundException(backupFilePath);
            }

            if (!FlexIO.GetExtension(backupFilePath).Equals("hxzproj"))
            {
                throw new FileExtensionException("Project backup path must have hxzproj extension.");
            }

            // A null working folder falls back to the default projects root from StudioSettings.
            workingFolder = workingFolder ?? StudioSettings.Instance.DeafultProjectsRoot;

            var projectNameLocal = projectName;

            if (!ValidateRestoredProjectName(projectName, workingFolder, overwriteProject))
            {
                throw new Exceptions.ArgumentException("Invalid project name.");
            }

            // When overwrite is off, the unpack runs in rename mode (a new folder name is generated).
            OverwriteMode mode = OverwriteMode.OverwriteAll;

            // The inverse of overwriteProject is passed next to the mode, and projectNameLocal
            // names the target project.
            CmdUnpackProject unpack = new CmdUnpackProject(backupFilePath, workingFolder, mode, cleanProjectDir, preserveBackup, !overwriteProject, projectNameLocal);
            unpack.Execute();

            // Only FINISHED_UNSUCCESSFUL counts as failure; any other status goes on to open the
            // extracted path.
            if (unpack.Status == CommandStatus.FINISHED_UNSUCCESSFUL)
            {
                throw new OperationFailedException("Restore project failed.");
            }

            // Opening goes through OpenProject, so worker exceptions are translated the same way
            // as for a direct open.
            return OpenProject(unpack.ExtractedProjectPath);
        }

        internal override void LogApiCrash(string message, Exception exception = null)
        {
            if (exception != null)
            {
                // With an exception, the message and exception are logged together; without one,
                // only an error line is written.
                Log.WriteMessageWithException(message, exception, true);
            }
            else
            {
                Log.Error(message);
            }
        }

        /// <summary>
        /// Returns true only when the name is non-blank and valid for the folder's file system, the
        /// working folder exists, and the target folder is absent or overwrite is allowed. For
        /// example, an existing target with overwriteProject false gives false.
        /// </summary>
        private bool ValidateRestoredProjectName(string projectName, string workingFolder, bool overwriteProject)
        {
            FILE_SYSTEM fileSystem = FlexIO.GetFileSystem(workingFolder);
            bool pathsSpecified = projectName.Trim() != "" && FlexIO.IsValidFileName(projectName, fileSystem) && FlexIO.DirExists(workingFolder);
            string finalPath = FlexIO.BuildPath(workingFolder, projectName);

            return pathsSpecified && (!FlexIO.DirExists(finalPath) || (FlexIO.DirExists(finalPath) && overwriteProject));
        }

        /// <summary>
        /// Builds the message for an installed program older than this API requires.
        /// </summary>
        private string GetApiVersionExceptionText(Version apiVersion, Version hpdVersion)
        {
            return "Application was created with API version which is not compatible with the installed Harness proD application." + Environment.NewLine +
                    string.Format("Minimum required Harness proD version: {0}", apiVersion) + Environment.NewLine +
                    string.Format("Detected Harness proD version: {0}", hpdVersion);
        }

        /// <summary>
        /// Builds the message for an API assembly older than the installed program accepts.
        /// </summary>
        private string GetHpdComaptibilityVersionExceptionText(Version apiVersion, Version hpdApiCompatibilityVersion)
        {
            return "Application was created with API version which is no more compatible with the installed Harness proD application." + Environment.NewLine +
                    string.Format("Minimum required API version: {0}", hpdApiCompatibilityVersion) + Environment.NewLine +
                    string.Format("Current API version: {0}", apiVersion);
        }

        private void CheckApiCompatibility()
        {
            // The executing assembly here is this API assembly, so its version is the current API
            // version.
            Version apiVersion = System.Reflection.Assembly.GetExecutingAssembly()?.GetName().Version;

            if (ApplicationInfo.ApiCompatibilityVersion > apiVersion)
            {
                throw new HpdApiVersionException(GetHpdComaptibilityVersionExceptionText(apiVersion, ApplicationInfo.ApiCompatibilityVersion));
            }
        }
    }
}
