/*
 * Flags a wire harness with no occurrences slaved to it by a Harness relation, and removes it
 * through CmdDeleteOcc when executed. IsActual refreshes Entity with the harness name and reports
 * the task only while the occurrence is registered and fails TestEmptyWireHarness.
 */
using System;

using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.LrsSystem;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using QUADATO.Harness.Actuator.Commands.CommonOcc;

namespace QUADATO.Harness.Designer.Tasks
{
	public class TaskUnusedWireHarness : OccTaskInfo
	{
        public TaskUnusedWireHarness(OccHarness occ)
            : base(occ, LRS.Instance["Project", "task_unusedWireHarness", "Wire harness is not used."])
        {
            Type = Core.Tasks.TASK_TYPE.EMPTY_WIRE_HARNESS;
			// Marked resolvable because Execute can delete the harness.
			IsResolvable = true;
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;

            // Entity is refreshed before testing, so the list shows the current harness name.
            Entity = Occurrence.Name;

            return !TestEmptyWireHarness(Occurrence, GetOrganizer());
        }

        public override bool Execute(CommandInvoker ci)
        {
            // Deletion runs only for a registered occurrence, yet true is returned either way, so
            // a harness already gone counts as handled.
            if (IsOccRegistered())
            {
                CmdDeleteOcc delocc = new CmdDeleteOcc(GetOrganizer(), Occurrence, true);
                ci.ExecuteCommand(delocc);
            }
            return true;
        }

        /// <summary>
        /// Returns true when the harness passes. Any non-harness occurrence always passes, and a
        /// harness passes with at least one Harness slave.
        /// </summary>
        internal static bool TestEmptyWireHarness(BaseOccurrence bo, FlexBaseOrganizer org)
        {
            if (!(bo is OccHarness harness))
                return true;

            return org.GetSlavedOccs(harness, RelationType.Harness).Count > 0;
        }
	}
}
