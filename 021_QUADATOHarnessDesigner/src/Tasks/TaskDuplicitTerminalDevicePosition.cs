/*
 * Reports terminals of one connector that share the same device position. The task keeps the IDs
 * of the terminals involved and uses them both to pre-fill the selection IDs and to re-check.
 * Execute selects those terminals as a batch, and IsActual counts how many of them still hold the
 * position.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskDuplicitTerminalDevicePosition : OccTaskInfo
    {

        private readonly string _devicePosition;
        private readonly string[] _terminalIds;

        public TaskDuplicitTerminalDevicePosition(string devicePosition, OccConnector occ, string[] terminalIds, FlexBaseOrganizer org)
         : base(occ.ID, occ.Name, occ.Type, org, Singleton<LRS>.Instance["Project", "task_duplicitTerminalDevicePosition", "task_duplicitTerminalDevicePosition"], Core.Tasks.TASK_TYPE.INVALID_TERMINAL_STRIP, false)
        {
            _devicePosition = devicePosition;
            IsResolvable = false;

            _terminalIds = terminalIds;

            // The terminal IDs are also given to the base class as the IDs to select for this
            // task.
            foreach (var str in terminalIds)
            {
                IDForSelectSet.Add(str);
            }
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
            // Terminals are looked up by ID on each run, so any that were deleted are simply not
            // found.
            foreach (var str in _terminalIds)
            {
                var tmpOcc = org.GetOccurrenceByID(str);
                if (org.SelectSet.CanSelect(tmpOcc))
                {
                    org.SelectSet.Add(tmpOcc);
                }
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

            int sameDevPositionCount = 0;
            foreach (var str in _terminalIds)
            {
                // A missing ID or a non-connector gives null through "?.", which never equals the
                // position, so it is not counted. For example, positions "5", "5", "7" with
                // _devicePosition "5" count 2, so the task is actual.
                if ((GetOrganizer().GetOccurrenceByID(str) as OccConnector)?.TerminalDevicePosition == _devicePosition)
                {
                    sameDevPositionCount++;
                }
            }

            return sameDevPositionCount > 1;
        }
    }
}
