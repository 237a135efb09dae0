/*
 * Exposes a designer's task list and task configurations through a TaskViewController built once
 * in the constructor. Each operation that touches the designer brackets its work between
 * GetDesigner, which requires an opened designer and begins access, and HpdAccessEnd in a finally
 * block. It then passes any exception through ExceptionResolver. Custom task configurations are
 * mirrored into a BindingList created on first read; adding, removing or editing its items
 * rewrites the controller's configurations and the application settings. Import merges a file's
 * configurations into a copy of the current ones, saves them and rebuilds the cached list; export
 * writes the current configurations to a file with the texp extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.Tasks;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.AppCore.Tasks;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Designer.Tasks;
using QUADATO.Harness.IO;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;
using ArgumentException = QUADATO.Harness.API.Exceptions.ArgumentException;

namespace QUADATO.Harness.API.DataStructures
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    public class TasksController
    {
        #region Variables

        /// <summary>
        /// Used both to check the extension of an import file and to name exported files.
        /// </summary>
        private const string ExportConfigurationExtension = "texp";

        private Designer _parentDesigner;

        /// <summary>
        /// Created once in the constructor from the designer held at that time; it owns the
        /// configuration dictionary, the selected configuration and the selected task types.
        /// </summary>
        private TaskViewController _controller;

        /// <summary>
        /// Null until CustomTaskConfigurations is first read; after that, changes to the list drive
        /// saves.
        /// </summary>
        private BindingList<TaskConfiguration> _customTaskConfigurations;

        #endregion variables

        #region Properties

        /// <summary>
        /// Returns all tasks the designer currently contains
        /// </summary>
        public IEnumerable<TaskInfo> CurrentTasks
        {
            get
            {
                try
                {
                    FlexDesigner designer = GetDesigner();
                    try
                    {
                        // User-defined tasks are returned only while the @CUSTOM type is among the
                        // selected type names.
                        bool isCustomTasksSelected = _controller.GetSelectedTypeNames().Contains("@CUSTOM");
                        // Select is deferred; the ToList calls below run the conversion before the
                        // finally block ends designer access.
                        IEnumerable<TaskInfo> tasks = designer.Tasks.Select(t => TaskFactory.GetApiTaskInfo(t, _parentDesigner));

                        return isCustomTasksSelected
                            ? tasks.ToList()
                            : tasks.WhereNotOfType(typeof(UserDefinedTaskInfo)).ToList();
                    }
                    finally
                    {
                        _parentDesigner.HpdAccessEnd(designer);
                    }
                }
                catch (Exception ex)
                {
                    // Also covers failures from GetDesigner, such as a closed designer.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public IList<string> Configurations
        {
            get
            {
                try
                {
                    // Reads configuration names from the controller without opening designer
                    // access.
                    return _controller.GetConfigsList();
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public IList<TaskConfiguration> CustomTaskConfigurations
        {
            get
            {
                try
                {
                    //lazy initialization
                    if (_customTaskConfigurations == null)
                    {
                        // Built once from the controller's configurations; an import refills it
                        // (ImportTaskConfigurations).
                        _customTaskConfigurations = new BindingList<TaskConfiguration>();
                        // Items are added before the ListChanged handler is attached, so building
                        // the list does not trigger a save.
                        AddControllerTaskConfigurations();

                        _customTaskConfigurations.RaiseListChangedEvents = true;
                        _customTaskConfigurations.ListChanged += TaskConfigurationsListChanged;
                    }
                    return _customTaskConfigurations;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        public string ActiveConfiguration
        {
            get
            {
                try
                {
                    return _controller.SelectedConfig;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Needs an opened designer; otherwise GetDesigner throws FileClosedException, which is not
        /// passed through ExceptionResolver here.
        /// </summary>
        internal TasksController(Designer designer)
        {
            _parentDesigner = designer;

            FlexDesigner hpdDesigner = GetDesigner();
            try
            {
                CreateController(hpdDesigner);
            }
            finally
            {
                _parentDesigner.HpdAccessEnd(hpdDesigner);
            }
        }

        #endregion

        #region Methods

        public void TaskProcessing()
        {
            try
            {
                FlexDesigner designer = GetDesigner();
                try
                {
                    // Processes the task types currently selected in the controller.
                    _controller.ProcessTasks(_controller.GetSelectedTaskTypes(), new List<string>(), false, null);
                }
                finally
                {
                    // Each method pairs GetDesigner with HpdAccessEnd, which runs even if the work
                    // throws.
                    _parentDesigner.HpdAccessEnd(designer);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void AddUserDefinedTask(string message)
        {
            try
            {
                // Rejects a null or empty message before designer access begins.
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { message });

                FlexDesigner designer = GetDesigner();
                try
                {
                    _controller.AddCustomTask(message);
                }
                finally
                {
                    _parentDesigner.HpdAccessEnd(designer);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void DeleteTasks(IEnumerable<TaskInfo> tasks)
        {
            try
            {
                Validations.ValidateNonNullArgumentsWithCollections(() => new object[] { tasks });

                FlexDesigner designer = GetDesigner();

                try
                {
                    // Tasks with no matching core task convert to null and are dropped, so unknown
                    // tasks are skipped without error.
                    IEnumerable<Core.Tasks.TaskInfo> hpdTasksToDelete = tasks
                        .Select(t => TaskFactory.GetHarnessTaskInfo(t, designer))
                        .WhereNotNull();

                    _controller.DeleteTasks(hpdTasksToDelete);
                }
                finally
                {
                    _parentDesigner.HpdAccessEnd(designer);
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void SelectActiveTaskConfiguration(string configurationName)
        {
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { configurationName });

                FlexDesigner designer = GetDesigner();

                try
                {
                    // Unknown names are rejected before switching; the thrown exception still
                    // passes through the finally block and ExceptionResolver.
                    if (!_controller.GetConfigsList().Contains(configurationName))
                    {
                        throw new ArgumentException($"Configuration '{configurationName}' not found.");
                    }
                    _controller.ChangeActiveConfiguration(configurationName);
                }
                finally
                {
                    _parentDesigner.HpdAccessEnd(designer);
                }

                //notify that the task configuration has changed
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.TaskConfiguration_Changed, null);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void ExportCustomTaskConfigurations(string directoryPath, string fileName = null)
        {
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

                // Checked here before the file name is built; GetExportFilePath repeats the check.
                if (!System.IO.Directory.Exists(directoryPath))
                {
                    throw new DirectoryNotFoundException(directoryPath);
                }

                (new CmdExportTaskConfigurations(GetExportFilePath(directoryPath, fileName ?? ActiveConfiguration), _controller.Configs)).Execute();
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void ImportTaskConfigurations(string importedFilePath)
        {
            try
            {
                Validations.ValidateNonNullOrEmptyArguments(() => new[] { importedFilePath });

                if (!FlexIOBase.FileExists(importedFilePath))
                {
                    throw new FileNotFoundException($"Imported file '{importedFilePath}' not found.");
                }

                // Compared with !=, so the match is exact and case-sensitive.
                if (FlexIOBase.GetExtension(importedFilePath) != ExportConfigurationExtension)
                {
                    throw new FileExtensionException($"Task configuration import file must have '{ExportConfigurationExtension}' extension.");
                }

                var cmd = new CmdImportTaskConfigurations(importedFilePath);
                cmd.Execute();

                // A clone is needed because SaveHpdConfigurations clears the controller's
                // dictionary before replacing it.
                StringListDict existingConfigurations = _controller.Configs.Clone();

                //imported configurations can overwrite existing ones, others must be added
                foreach (var importedConfiguration in cmd.ImportedConfigurations)
                {
                    // Matching keys are replaced and new ones added: existing A and B plus
                    // imported B and C give A, the imported B, and C.
                    existingConfigurations[importedConfiguration.Key] = importedConfiguration.Value;
                }

                SaveHpdConfigurations(existingConfigurations);

                //refresh the cached custom configurations in place without triggering saves
                if (_customTaskConfigurations != null)
                {
                    _customTaskConfigurations.RaiseListChangedEvents = false;
                    foreach (var oldTaskConfig in _customTaskConfigurations)
                    {
                        // Old items are unhooked so the discarded objects no longer trigger saves.
                        oldTaskConfig.TaskTypeChanged -= TaskConfigurationChanged;
                    }
                    _customTaskConfigurations.Clear();
                    AddControllerTaskConfigurations();
                    _customTaskConfigurations.RaiseListChangedEvents = true;
                    // With events back on, ResetBindings raises one Reset notification, which
                    // reaches TaskConfigurationsListChanged and saves the rebuilt list once.
                    _customTaskConfigurations.ResetBindings();
                }
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #region Helpers

        /// <summary>
        /// Each wrapper is hooked to TaskConfigurationChanged, so editing its task types rewrites
        /// all configurations.
        /// </summary>
        private void AddControllerTaskConfigurations()
        {
            //convert custom task configurations from controller
            foreach (var hpdTaskConfig in _controller.Configs)
            {
                var taskConfig = new TaskConfiguration(hpdTaskConfig);
                taskConfig.TaskTypeChanged += TaskConfigurationChanged;
                _customTaskConfigurations.Add(taskConfig);
            }
        }

        private FlexDesigner GetDesigner()
        {
            // The IsOpened check comes first, so a closed designer fails before any access begins
            // and no HpdAccessEnd is needed.
            if (!_parentDesigner.IsOpened)
            {
                throw new FileClosedException($"Open the designer first to manipulate with tasks.");
            }

            return _parentDesigner.HpdAccessBegin(ApiDataReaderRequest.Full);
        }

        private void CreateController(FlexDesigner designer)
        {
            // The task searcher is built on the same designer instance as the controller.
            _controller = new TaskViewController(designer, new TaskSearcherWS(designer));
        }

        private void TaskConfigurationsListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                //Adding and Editing new items whose names are already in existence causes a ListChanged event that looks exactly the same as a successful addition.
                if (_customTaskConfigurations.Count != _customTaskConfigurations.Distinct(c => c.Name).Count())
                {
                    TaskConfiguration newTaskConfiguration = _customTaskConfigurations[e.NewIndex];
                    // Removing the new item raises ItemDeleted, which re-enters this handler and
                    // saves the list without it before the exception reaches the code that added
                    // it.
                    _customTaskConfigurations.Remove(newTaskConfiguration);
                    throw new DuplicateNameException($"Task configuration with the name '{newTaskConfiguration.Name}' already exists.");
                }
            }

            // Every other change, and any addition with a unique name, rewrites all
            // configurations.
            SaveConfigurations();
        }

        private void TaskConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            SaveConfigurations();
        }

        private void SaveConfigurations()
        {
            // Rebuilt from scratch in list order, so removed items vanish from the saved
            // dictionary.
            StringListDict hpdConfigs = new StringListDict();

            foreach (var customTaskConfig in _customTaskConfigurations)
            {
                hpdConfigs.Add(customTaskConfig.Name, customTaskConfig.ToHpdConfigTypes());
            }

            SaveHpdConfigurations(hpdConfigs);
        }

        private void SaveHpdConfigurations(StringListDict hpdConfigs)
        {
            // Clears the previous dictionary object before replacing it, so hpdConfigs must be a
            // different instance, as SaveConfigurations and ImportTaskConfigurations ensure.
            _controller.Configs.Clear();
            _controller.Configs = hpdConfigs;

            //save application settings
            StudioSettings.Instance.TaskConfigurations = _controller.Configs.Clone();
        }

        private string GetExportFilePath(string directoryPath, string configName)
        {
            if (!FlexIOBase.DirExists(directoryPath))
            {
                throw new DirectoryNotFoundException(directoryPath);
            }

            string fileName;

            // A name that already has an extension gets it replaced; otherwise texp is appended.
            // Either way the result ends in texp before it is joined with the directory.
            if (!string.IsNullOrEmpty(FlexIOBase.GetExtension(configName)))
            {
                fileName = FlexIOBase.ChangeExtension(configName, ExportConfigurationExtension);
            }
            else
            {
                fileName = FlexIOBase.AddExtension(configName, ExportConfigurationExtension);
            }
            return FlexIOBase.BuildPath(directoryPath, fileName);
        }

        #endregion Helpers

        #endregion Methods
    }
}
