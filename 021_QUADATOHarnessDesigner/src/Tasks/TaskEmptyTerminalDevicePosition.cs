/*
 * Reports a connector whose terminal device position is null or empty. The task cannot be resolved
 * automatically and is tied to the connector occurrence. Execute selects the connector, and
 * IsActual re-reads its current position.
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
    internal class TaskEmptyTerminalDevicePosition : OccTaskInfo
    {
        public TaskEmptyTerminalDevicePosition(OccConnector occ, FlexBaseOrganizer org)
            : base(occ.ID, occ.Name, occ.Type, org, Singleton<LRS>.Instance["Project", "task_missingTerminalDevicePosition", "task_missingTerminalDevicePosition"],
                  Core.Tasks.TASK_TYPE.INVALID_TERMINAL_STRIP, false)
        {

            IsResolvable = false;
        }

        public override string GetHashString()
        {
            // The class name keeps this key apart from the other INVALID_TERMINAL_STRIP tasks on
            // the same connector.
            return Type.ToString() + _occurrenceID + GetType().Name;
        }

        public override bool Execute(CommandInvoker ci)
        {
            FlexBaseOrganizer org = GetOrganizer();
            // Selection events are held back while the connector is selected and then raised once,
            // only if the selection is not empty.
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
            if (!IsOccRegistered())
                return false;

            Entity = Occurrence.Name;
            // Entity is refreshed before the check, so the task shows the current name. A
            // non-empty position makes the task inactive.
            return (Occurrence as OccConnector).TerminalDevicePosition.IsNullOrEmpty();
        }
    }
}
