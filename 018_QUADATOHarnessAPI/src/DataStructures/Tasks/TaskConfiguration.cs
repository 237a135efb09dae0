using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.API.DataStructures.Tasks
{
    /// <summary>
    /// Represents a task configuration.
    /// </summary>
    public class TaskConfiguration
    {
        private ApiTaskType _types;

        /// <summary>
        /// Gets all available task types.
        /// </summary>
        public static ApiTaskType AllTaskTypes => QUADATO.Harness.API.Common.Extensions.GetAllTaskTypes();

        /// <summary>
        /// Gets the configuration name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets or sets the task types.
        /// </summary>
        public ApiTaskType Types
        {
            // Setting this property raises TaskTypeChanged with the property name; the constructor
            // assigns the field so no event fires then.
            get => _types;
            set
            {
                _types = value;
                OnTaskTypeChanged();
            }
        }

        /// <summary>
        /// Gets task type names in string presentation.
        /// </summary>
        public IList<string> TypeNames
        {
            get
            {
                var   taskTypeNames = new List<string>();

                // Enumerates declared enum members, so only named flags set in the value are
                // listed.
                foreach (Enum val in Enum.GetValues(_types.GetType()))
                {
                    // The zero member is skipped because HasFlag is always true for it.
                    if ((ApiTaskType)val != 0 && _types.HasFlag(val))
                    {
                        // The localized name is looked up by the matching core task type, with the
                        // enum name as the fallback text.
                        taskTypeNames.Add(Singleton<LRS>.Instance["Studio", $"TASK_TYPE.{(TASK_TYPE)(ApiTaskType)val}", val.ToString()] ?? "");
                    }
                }

                return taskTypeNames;
            }
        }

        /// <summary>
        /// Initialize new <see cref="TaskConfiguration"/>.
        /// </summary>
        /// <param name="name">Task configuration name. Cannot be null or empty string.</param>
        /// <param name="types">Task configuration task types.</param>
        /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty string.</exception>
        public TaskConfiguration(string name, ApiTaskType types)
        {
            // Rejects a null or empty name before any state is set.
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { name });

            Name   = name;
            _types = types;
        }

        /// <summary>
        /// A configuration read from the program's settings: its name and the "@TASK_TYPE" names
        /// <see cref="ToHpdConfigTypes"/> writes (other entries, e.g. custom filters, are skipped).
        /// </summary>
        internal TaskConfiguration(KeyValuePair<string, StringList> hpdConfig)
        {
            Name = hpdConfig.Key;
            foreach (string typeName in hpdConfig.Value ?? new StringList())
            {
                if (typeName.StartsWith("@") && Enum.TryParse(typeName.Substring(1), out TASK_TYPE type))
                {
                    _types |= (ApiTaskType)(long)type;
                }
            }
        }

        internal StringList ToHpdConfigTypes()
        {
            StringList types = new StringList();
            foreach (Enum val in Enum.GetValues(_types.GetType()))
            {
                if ((ApiTaskType)val != 0 && _types.HasFlag(val))
                {
                    // Each set flag is written as its core task type name prefixed with "@".
                    types.Add($"@{(TASK_TYPE)(ApiTaskType)val}");
                }
            }

            return types;
        }

        internal event PropertyChangedEventHandler TaskTypeChanged;
        /// <summary>
        /// CallerMemberName fills in the caller's name, so a call from the Types setter reports
        /// "Types".
        /// </summary>
        internal void                              OnTaskTypeChanged([CallerMemberName] string propertyName = null)
        {
            TaskTypeChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
