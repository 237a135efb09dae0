/*
 * Reports a connector in which at least one terminal level has a null or empty designation. The
 * task cannot be resolved automatically. Execute only selects the connector, with selection events
 * held back until the end.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskEmptyTerminalDesignation : OccTaskInfo
    {
        public TaskEmptyTerminalDesignation(OccConnector occ, FlexBaseOrganizer org)
            : base(occ.ID, occ.Name, occ.Type, org, Singleton<LRS>.Instance["Project", "task_missingTerminalDesignation", "task_missingTerminalDesignation"],
                  Core.Tasks.TASK_TYPE.INVALID_TERMINAL_STRIP, false)
        {

            IsResolvable = false;
        }

        public override string GetHashString()
        {
            return Type.ToString() + _occurrenceID + GetType().Name;
        }

        public override bool Execute(CommandInvoker ci)
        {
            FlexBaseOrganizer org = GetOrganizer();
            org.SelectSet.RaiseSelChanged = false;
            org.SelectSet.Clear();
            if (org.SelectSet.CanSelect(Occurrence))
            {
                org.SelectSet.Add(Occurrence);
            }
            org.SelectSet.RaiseSelChanged = true;
            if (org.SelectSet.Count > 0)
            {
                org.SelectSet.OnSelectionChanged();
            }
            return false;
        }

        public override bool IsActual()
        {
            // An unregistered occurrence is never reported.
            if (!IsOccRegistered())
                return false;

            bool hasEmptyLevels = false;

            // Stops at the first empty value. A connector with no levels at all is not reported.
            foreach (string val in (Occurrence as OccConnector).TerminalLevelDesignations.Values)
            {
                if (val.IsNullOrEmpty())
                {
                    hasEmptyLevels = true;

                    break;
                }
            }

            Entity = Occurrence.Name;
            return hasEmptyLevels;
        }
    }
}
