using System;
using System.Collections.Generic;
using System.IO;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Plugins.Attributes;
using QUADATO.Harness.API.Plugins.Enums;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.API.Settings;
using QUADATO.Harness.API.Workers;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using HpdSettings = QUADATO.Harness.Core.Settings;
using FileNotFoundException = QUADATO.Harness.API.Exceptions.FileNotFoundException;
using DirectoryNotFoundException = QUADATO.Harness.API.Exceptions.DirectoryNotFoundException;

namespace QUADATO.Harness.API
{
    /// <summary>
    /// Class for managing HarnessProD.
    /// </summary>
    public sealed class HpdApi
    {
        #region Constructors

        private HpdApi() { }

        #endregion

        #region Enums

        /// <summary>
        /// Internal state of the /HpD
        /// </summary>
        public enum ApiState
        {
            Uninitialized = 0,
            Initialized = 1,
            Failed = 2,
            Closed = 3
        };

        #endregion

        #region Fields

        private static HpdApi _instance;

        private AsmLoader _asmLoader;

        private ApiBackendBase _backend;

        private IHpdApiWorker _worker;

        #endregion

        #region Properties

        /// <summary>
        /// Internal state of the /HpD
        /// </summary>
        public ApiState Status { get; private set; }

        /// <summary>
        /// Return the API version.
        /// </summary>
        public static Version ApiCompatibilityVersion
        {
            // Fixed version reported to callers regardless of the loaded assemblies; a new Version
            // is built on every read.
            get { return new Version("2.9.2.813"); }
        }

        internal IHpdApiWorker Worker
        {
            get
            {
                // Internal callers get the worker only while initialized; in Closed the worker
                // field is null, so this guard also keeps them from a null reference.
                if (Status == ApiState.Initialized) return _worker;
                throw new HpdApiNotInitializedException();
            }
        }

        /// <summary>
        /// Gets a currently opened project.
        /// </summary>
        public Project CurrentProject
        {
            get
            {
                if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();
                return _worker.CurrentProject;
            }
            private set
            {
                // No state check here, unlike the getter; callers must ensure a worker exists. The
                // HpD-side worker ignores the value and always reads the live project.
                _worker.CurrentProject = value;
            }
        }

        /// <summary>
        /// Gets the current student or professional settings.
        /// </summary>
        /// <returns>Currently set settings - student or professional</returns>
        public StudioSettings StudioSettings
        {
            get
            {
                if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();
                return StudioSettings.Instance;
            }
        }

        #endregion

        #region Singleton

        /// <summary>
        /// Gets instance of the singleton.
        /// </summary>
        /// <returns>Instance of the manager.</returns>
        public static HpdApi GetInstance()
        {
            // Lazy creation without locking; concurrent first calls could each build an instance,
            // so the first call should come from one thread.
            return _instance ?? (_instance = new HpdApi());
        }

        #endregion
        
        #region Public methods

        /// <summary>
        /// Initializes API.
        /// </summary>
        /// <param name="hpdDirectory">Path to the folder with the executable and Bin folder with plugins.</param>
        /// <param name="arguments">Additional arguments for the initialization (OS/ not official documented).</param>
        public void Init(string hpdDirectory = null, string[] arguments = null)
        {
            if (Status != ApiState.Initialized) AsmLoader.ResolveFrom(hpdDirectory);
            // The IoC setup runs after the core init, including when init returned early because
            // the API was already initialized.
            Init(hpdDirectory, ApiCaller.ExternalApplication, arguments);
            HelperFunctions.InitializeIoC();
        }
        
        /// <summary>
        /// Initializes API.
        /// </summary>
        /// <param name="hpdDirectory">Path to the folder with the executable and Bin folder with plugins.</param>
        /// <param name="caller">HpD or external application.</param>
        /// <param name="arguments">Additional arguments for the initialization (NOT DOCUMENTED).</param>
        [HpdInitializer]
        void Init(string hpdDirectory, ApiCaller caller, string[] arguments = null)
        {
            try
            {
                // A repeated call while initialized is a no-op; Closed and Uninitialized both fall
                // through and initialize again.
                if (Status == ApiState.Initialized) return;
                // Once Failed, the API cannot be initialized again in this process.
                if (Status == ApiState.Failed) throw new HpdApiNotUninitializedException();

                // The worker is created before assemblies load, so the caller kind decides all
                // later behaviour.
                _worker = HpdApiWorkerFactory.CreateWorker(caller);

                if (caller == ApiCaller.ExternalApplication)
                {
                    // Only an external application needs the assemblies loaded from the install
                    // folder; inside the design tool they are already present.
                    _asmLoader = new AsmLoader(hpdDirectory);
                    if (!_asmLoader.LoadAllHpdAssemblies())
                    {
                        throw new HpdLoadError("Error while loading the API.")
                        {
                            HpdPath = _asmLoader.InstallPath
                        };
                    }
                }

                _backend = new ApiBackend(_worker);

                if (caller == ApiCaller.ExternalApplication)
                {
                    try
                    {
                        var result = _backend.LoadAndInitHpD(caller, _asmLoader.InstallPath, arguments);
                        if (!result)
                        {
                            // Status goes to Failed only here and in the missing-file case; an
                            // assembly load failure above leaves Status unchanged, so Init can be
                            // retried.
                            Status = ApiState.Failed;
                            throw new HpdLoadError("Error while loading the API.");
                        }
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        Status = ApiState.Failed;
                        throw new HpdLoadError("Error while loading the API.")
                        {
                            HpdPath = _asmLoader.InstallPath
                        };
                    }
                }

                // Reached only when every step succeeded; any exception skips it.
                Status = ApiState.Initialized;
            }
            catch (Exception ex)
            {
                // Exceptions of the listed types are resolved from the chain and rethrown in their
                // own form; others are resolved without that type list.
                throw ex.ResolveAllExceptions(new[] { typeof(HpdApiNotUninitializedException), typeof(LicensingErrorException), typeof(HpdLoadError) });
            }
        }
        #region ProjectsManagment

        /// <summary>
        /// Opens and load an existing project. After this call, all
        /// the project features (like project manager or studios) may be used.
        /// <c>OpenProject</c> can fail on a license error. That happens
        /// in most cases with a reduced student version.
        /// </summary>
        /// <param name="filename">Path of the <c>hxproj</c> project file.</param>
        /// <returns>Returns the opened project. Raises an exception on failure.</returns>
        public Project OpenProject(string filename)
        {
            Validations.ValidateNonNullArguments(() => new object[] { filename });

            if (!File.Exists(filename))
                throw new FileNotFoundException(filename);
            // This reads CurrentProject before the status check below, so on an uninitialized API
            // this line already throws HpdApiNotInitializedException.
            if (CurrentProject != null)
                throw new ProjectAlreadyOpenedException(
                    string.Format("A project is already open. (Current project: '{0}'). Close the current project so that you can open another one.", CurrentProject.Name));
            if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();

            try
            {
                Project project;
                // Assigned before returning so a second OpenProject sees the project as open.
                CurrentProject = project = _worker.OpenProject(filename);
                return project;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions(new[] { typeof(WrongVersionException), typeof(FormatException) });
            }
        }

        /// <summary>
        /// Creates a new project. API user can specify each property of the
        /// project freely. If a parameter is a <c> null</c> (or an empty list) then a default
        /// value of it will be used.
        /// </summary>
        /// <param name="name">The name of the project to be created (obligatory)</param>
        /// <param name="location">The directory, where a folder of the new project will be placed. Default is the 'DeafultProjectsRoot' path in the <see cref="HpdApi.StudioSettings"/></param>
        /// <param name="defaultLibraryConnection">The default library that should be used for the project (the same as the default library connection in HarnessProD).</param>
        /// <param name="variants">The list of default variants (the same handling as in HarnessProD, if it's <c>null</c>, a <c>MAIN</c> variant will be used).</param>
        /// <returns>The name of the newly created project. Throws an exception on failure.</returns>
        public string CreateProject(
            string name,
            string location = null,
            string defaultLibraryConnection = null,
            List<string> variants = null)
        {
            Validations.ValidateNonNullArguments(() => new object[] { name });

            return CreateProjectCommon(name, location, variants, defaultLibraryConnection);
        }

        /// <summary>
        /// Creates a new project. API user can specify each property of the
        /// project freely. If a parameter is a <c> null</c> (or an empty list) then a default
        /// value of it will be used.
        /// </summary>
        /// <param name="name">The name of the project to be created (obligatory)</param>
        /// <param name="templatePath">The template of the project (obligatory)</param>
        /// <param name="location">The directory, where a folder of the new project will be placed. Default is the 'DeafultProjectsRoot' path in the <see cref="HpdApi.StudioSettings"/></param>
        /// <returns>The name of the newly created project. Throws an exception on failure.</returns>
        public string CreateProjectFromTemplate(string name, string templatePath, string location = null)
        {
            Validations.ValidateNonNullArguments(() => new object[] { name, templatePath });

            return CreateProjectCommon(name, location, null, null, templatePath);
        }

        /// <summary>
        /// Restores a project from a backup file. Project is opened unless an error occurs.
        /// </summary>
        /// <param name="backupFilePath">The path to the backup file that should be restored.</param>
        /// <param name="projectName">The name of the target project.</param>
        /// <param name="overwriteProject">
        /// This value defines what the method does if the project
        /// name is already used within the same repository. If this parameter is true,
        /// the original project will be overwritten = retained (the backup clone will
        /// overwrite the original project). If this parameter is false, the original project will
        /// still be retained and the backup clone will get another unique project name.
        /// </param>
        /// <param name="cleanProjectDir">
        /// A project restoration is processed in an intermediate project directory for WFS.
        /// When the directory already exists and this parameter is true, all the files
        /// within this directory will be removed. If this parameter is false,
        /// the restoration process will proceed and the already existing files within such
        /// an intermediate project directory will be overwritten (and stay in the directory).
        /// </param>
        /// <param name="preserveBackup">
        /// After the operation <see cref="RestoreProject"/> has been successfully
        /// proceeded, the backup file will be removed by default. But when this
        /// parameter is true, the backup file will not be removed.
        /// </param>
        /// <param name="workingFolder">
        /// Path of the folder where the backup file will be restored into a new project
        /// folder. If null is supplied (default value), the restoration will be performed
        /// in the default projects root folder as specified in HpD Studio settings.
        /// </param>
        /// <returns>Returns the restored project as Project class. Throws exception on a failure.</returns>
        public Project RestoreProject(
            string backupFilePath,
            string projectName,
            bool overwriteProject = true,
            bool cleanProjectDir = true,
            bool preserveBackup = false,
            string workingFolder = null)
        {
            // Checked before argument validation so an uninitialized API reports that first.
            if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();
            if (CurrentProject != null)
                throw new ProjectAlreadyOpenedException(
                    string.Format("A project is already open. (Current project: '{0}'). Close the current project so that you can restore another one.", CurrentProject.Name));

            Validations.ValidateNonNullArguments(() => new object[] { backupFilePath, projectName });
            
            // A null working folder means the backend uses the default projects root.
            if (workingFolder != null && !Directory.Exists(workingFolder))
                throw new DirectoryNotFoundException(workingFolder);

            try
            {
                Project project;
                CurrentProject = project = _backend.RestoreProject(backupFilePath, projectName, overwriteProject,
                    cleanProjectDir, preserveBackup, workingFolder);
                return project;
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Resets all settings of the /HpD to the default values.
        /// </summary>
        public void ResetAllSettings()
        {
            if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();

            // Resets the underlying core settings singleton, not the API-level StudioSettings
            // wrapper.
            HpdSettings.StudioSettings.Instance.Reset();
        }

        #endregion

        /// <summary>
        /// Closes /HpD.
        /// </summary>
        public bool Close()
        {
            // Closing an API that was never initialized succeeds; Failed and Closed go on to
            // CloseInternal, which returns false for them.
            if (Status == ApiState.Uninitialized) return true;
            return CloseInternal();
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Move the aplication into the 'Failed' state.
        /// </summary>
        internal void Fail(Exception exception = null)
        {
            try
            {
                // Any error while logging or closing is swallowed so the state change below always
                // happens.
                _backend.LogApiCrash("HpD API crashed.", exception);

                _worker.CloseApi();
            }
            catch
            {
                //ignored
            }

            // Failed is terminal: Init refuses to run again afterwards.
            Status = ApiState.Failed;
        }

        #endregion

        #region internal things

        /// <summary>
        /// Perfoms API-side close-project.
        /// </summary>
        internal void OnProjectClose(Project project)
        {
            // The worker closes first; the API-side reference is cleared only when the IDs match,
            // and two nulls also count as a match.
            _worker.CloseProject();

            if (CurrentProject?.ID == project?.ID)
            {
                CurrentProject = null;
            }
        }

        private bool CloseInternal()
        {
            if (Status != ApiState.Initialized) return false;

            // Settings are saved before shutting down; if CloseApi then returns false, Status
            // stays Initialized and the settings are already written.
            HpdSettings.StudioSettings.Instance.SaveSingleton(true);

            // The HpD-side worker always returns false, so the API cannot close itself when hosted
            // inside the design tool.
            if (!_worker.CloseApi()) return false;
            Status = ApiState.Closed;

            _backend = null;
            _worker = null;

            _asmLoader = null;

            return true;
        }
        private string CreateProjectCommon(string name, string location = null, List<string> variants = null,
            string defaultLibraryConnection = null, string templatePath = null)
        {
            if (Status != ApiState.Initialized) throw new HpdApiNotInitializedException();
            // A null location falls back to the default projects root from the core settings; an
            // explicit location is used as given.
            if (location == null) location = HpdSettings.StudioSettings.Instance.DeafultProjectsRoot;
            // The target directory must already exist; it is not created here.
            if (!Directory.Exists(location)) throw new DirectoryNotFoundException(location);
            try
            {
                return _backend.CreateProject(name, location, variants, defaultLibraryConnection, templatePath);
            }
            catch (Exception ex)
            {
                throw ex.ResolveAllExceptions();
            }
        }

        #endregion
    }
}
