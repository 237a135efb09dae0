/*
 * Reports occurrence names that are used more than once in an organizer. The task is keyed by the
 * name, so there is one task per duplicated name. It stays actual while more than one occurrence
 * has the name, and Execute selects every occurrence that currently has it.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;
using System;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskDuplicitOccurrenceNames : TaskInfo
    {
        private string _name;
        private FlexBaseOrganizer _org;

        public TaskDuplicitOccurrenceNames(string name, FlexBaseOrganizer org)
                : base(Core.Tasks.TASK_TYPE.NON_UNIQUE_NAME, Singleton<LRS>.Instance["Project", "task_samename", "task_samename"], false)
        {
            _org = org;
            _name = name;
            Entity = name;
            IsResolvable = false;

            // IDs are captured when the task is built, so later renames are not reflected here.
            // Execute queries the names again.
            foreach (var occ in _org.GetOccurrencesByName(_name))
            {
                IDForSelectSet.Add(occ.ID);
            }
        }

        public override string GetHashString()
        {
            return Type.ToString() + _name;
        }


        public override bool Execute(CommandInvoker ci)
        {
            // Events are turned off while the selection is rebuilt, then raised once at the end,
            // and only if something was selected.
            _org.SelectSet.RaiseSelChanged = false;

            _org.SelectSet.Clear();

            foreach (var occ in _org.GetOccurrencesByName(_name))
            {
                if (_org.SelectSet.CanSelect(occ))
                {
                    _org.SelectSet.Add(occ);
                }
            }

            _org.SelectSet.RaiseSelChanged = true;
            if (_org.SelectSet.Count > 0)
            {
                _org.SelectSet.OnSelectionChanged();
            }

            return false;
        }

        public override bool IsActual()
        {
            // For example, three occurrences named "X1" give 3, so the task is actual. After two
            // are renamed the count drops to 1 and the task is no longer actual.
            return _org.GetOccurrencesByName(_name).Count() > 1;
        }
    }
}
