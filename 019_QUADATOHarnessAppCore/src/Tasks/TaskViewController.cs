/*
 * Keeps a designer's task list, its view models and the user's task-filter configurations in step.
 * A configuration is a named list of type names. Entries starting with "@" name TASK_TYPE flags
 * that decide which models are visible. Other entries are returned by GetCustomFilter as free-text
 * filters. ProcessTasks refreshes each model, drops or marks stale tasks, records auto-resolve
 * commands and then appends tasks found by the searcher. The selected configuration is persisted
 * in StudioSettings as an index into the sorted name list that GetConfigsList builds.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Tasks;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;

namespace QUADATO.Harness.AppCore.Tasks
{
    public class TaskViewController
    {
        #region fields
        private ITaskSearcher _taskSearcher;

        #endregion

        #region properties

        public CommandInvoker CmdInvoker { get; set; }

        public TaskList Tasks { get; set; }

        public FlexBaseOrganizer Organizer { get; }
        public StringListDict Configs { get; set; }

        public string SelectedConfig { get; set; }

        public TaskViewItemModelCollection<TaskViewItemModel> TaskModels { get; }

        #endregion

        #region constructor

        public TaskViewController(FlexBaseOrganizer organizer, ITaskSearcher taskSearcher)
        {
            // Only a FlexDesigner organizer is accepted; for any other organizer the constructor
            // returns at once and every property and field stays unset.
            if (!(organizer is FlexDesigner designer))
            {
                return;
            }

            _taskSearcher = taskSearcher;

            Tasks = designer.Tasks;
            Organizer = organizer;

            TaskModels = new TaskViewItemModelCollection<TaskViewItemModel>(Tasks);

            Configs = StudioSettings.Instance.TaskConfigurations;

            // An empty settings store is seeded with one configuration under the localized
            // "Default" name, holding the default task types.
            if (Configs.Count == 0)
            {
                Configs.Add(Singleton<LRS>.Instance["Default", "Default"], new StringList(TaskFilterForm.getAllTasksForDefault()));
            }

            var allListNames = GetConfigsList();

            // The stored index refers to the list with "All" at position 0, so with keys B and A
            // the list is [All, A, B] and index 2 selects B.
            SelectedConfig = allListNames[StudioSettings.Instance.TaskSelectedConfiguration];
        }

        #endregion

        #region public methods

        public void ProcessTasks(TASK_TYPE what, List<string> customfilters, bool markOnly, CommandInvoker invoker)
        {
            using (Tasks.Silent_Using(true))
            {
                // Without an invoker, a private one with unlimited undo steps records every
                // auto-resolve command so the whole history can be handed over after the passes.
                var myinvoker = invoker ?? new CommandInvoker
                {
                    UndoSteps = int.MaxValue
                };

                // A pass is repeated whenever something during it sets the static
                // TaskInfo.ForceActualFlag, which is cleared at the start of each pass.
                do
                {
                    SetModelsVisibility();

                    TaskInfo.ForceActualFlag = false;
                    // Walking backwards keeps the remaining indices valid if removing a task
                    // shrinks TaskModels.
                    for (var i = TaskModels.Count - 1; i >= 0; i--)
                    {
                        var model = TaskModels[i];
                        var task = model.Info;

                        if (task.Type == TASK_TYPE.NONE)
                        {
                            if (!markOnly)
                            {
                                Tasks.Remove(task);
                            }
                            continue;
                        }

                        if (task is IAutoResolvableTask autoresolvable)
                        {
                            autoresolvable.AutoResolve(myinvoker);
                        }

                        // A task that is no longer actual is kept but marked resolved when only
                        // marking or when it is an error; otherwise it is removed.
                        if (!task.IsActual())
                        {
                            if (markOnly || task.Type == TASK_TYPE.ERROR)
                            {
                                task.IsResolvable = false;
                                model.IsResolved = true;
                            }
                            else if (!markOnly)
                            {
                                Tasks.Remove(task);
                            }
                            continue;
                        }

                        // A task that was resolved but is actual again becomes resolvable, and its
                        // model is shown as unresolved.
                        if (task.Resolved)
                        {
                            task.IsResolvable = true;
                            model.IsResolved = false;
                        }
                        model.Message = task.Message;
                        model.Entity = task.Entity;
                    }
                } while (TaskInfo.ForceActualFlag);

                SetModelsVisibility();

                // The multi-command is executed through CmdInvoker first and only then receives
                // the commands recorded during the passes.
                if (myinvoker.CanUndo)
                {
                    var oZ = new CmdOccMultiCmdHandler(Organizer);
                    CmdInvoker.ExecuteCommand(oZ);

                    oZ.AddCommands(myinvoker.HistoryList);
                }

                // Tasks found here are added after the refresh loop, so this call does not process
                // them.
                var candos = _taskSearcher.DoSearch(Organizer, what, customfilters);

                foreach (var task in candos)
                {
                    Tasks.Add(task);
                }
            }
        }

        public bool AddCustomTask(string taskMessage)
        {
            var customTask = new CustomTaskInfo(taskMessage);
            Tasks.Add(customTask);
            return AddCustomTypeToCurrentConfiguration();
        }

        public void DeleteTasks(IEnumerable<TaskInfo> tasks)
        {
            using (Tasks.Silent_Using(true))
            {
                foreach (var task in tasks)
                {
                    // The organizer is told about a modification once for every persistent task,
                    // before that task is removed.
                    if (task?.PersistentTask == true && Organizer != null)
                    {
                        Organizer.OnDataModified(new DocChangedEventArg());
                    }
                    Tasks.Remove(task);
                }
            }
        }

        #endregion

        #region configuration methods

        public void ChangeActiveConfiguration(string newConfiguration)
        {
            var allListNames = GetConfigsList();
            // Unknown names are ignored, leaving the selection and the settings unchanged.
            if (!allListNames.Contains(newConfiguration))
            {
                return;
            }

            SelectedConfig = newConfiguration;

            // The index is taken from the sorted list, so adding or removing a configuration that
            // sorts earlier shifts which name a stored index selects.
            StudioSettings.Instance.TaskSelectedConfiguration = allListNames.IndexOf(SelectedConfig);
        }

        public void SetModelsVisibility()
        {
            var selectedTypes = GetSelectedTaskTypes();

            foreach (var taskModel in TaskModels)
            {
                // TASK_TYPE is combined as bit flags: a model is visible when its type shares at
                // least one bit with the selected types.
                taskModel.IsVisible = (taskModel.Info.Type & selectedTypes) != 0;
                taskModel.RaisePropertyChanged("Edit");
            }
        }

        #endregion

        #region filters

        public List<string> GetSelectedTypeNames()
        {
            if (SelectedConfig == null)
            {
                // With no selection, or when the selected name is not a key (such as the "All"
                // entry), the full task type list is used.
                return TaskFilterForm.getAllTasks();
            }

            return (Configs != null && Configs.TryGetValue(SelectedConfig, out var typeNames)) ?
                typeNames : TaskFilterForm.getAllTasks();
        }

        public TASK_TYPE GetSelectedTaskTypes()
        {
            var selectedTaskTypes = TASK_TYPE.NONE;
            foreach (var typeName in GetSelectedTypeNames())
            {
                // "@TASK_TYPE.ERROR" and "@ERROR" both yield ERROR; names that fail to parse are
                // skipped.
                if (typeName.StartsWith("@") && Enum.TryParse(typeName.Substring(1).Replace("TASK_TYPE.", ""), out TASK_TYPE taskType))
                {
                    selectedTaskTypes |= taskType;
                }
            }

            return selectedTaskTypes;
        }

        public List<string> GetCustomFilter()
        {
            // Counterpart of GetSelectedTaskTypes: collects the entries without the "@" prefix, in
            // configuration order.
            List<string> custominput = new List<string>();

            foreach (var typeName in GetSelectedTypeNames())
            {
                if (!typeName.StartsWith("@"))
                {
                    custominput.Add(typeName);
                }
            }

            return custominput;
        }

        public List<string> GetConfigsList()
        {
            var allListNames = new List<string>(Configs.Keys);
            allListNames.Sort();
            // The localized "All" entry always sits at index 0, ahead of the sorted configuration
            // names.
            allListNames.Insert(0, Singleton<LRS>.Instance["All", "All"]);

            return allListNames;
        }
        #endregion

        #region private methods

        private bool AddCustomTypeToCurrentConfiguration()
        {
            var selectedTypeNames = GetSelectedTypeNames();
            if (!selectedTypeNames.Contains("@CUSTOM"))
            {
                Configs[SelectedConfig].Add("@CUSTOM");
                // A clone of the updated dictionary is assigned back so the change reaches the
                // settings store.
                StudioSettings.Instance.TaskConfigurations = Configs.Clone();

                return true;
            }

            return false;
        }

        #endregion

    }
}
