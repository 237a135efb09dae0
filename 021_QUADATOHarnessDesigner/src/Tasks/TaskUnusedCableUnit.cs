/*
 * Flags a cable unit that has no occurrences slaved to it by a Connection relation, and resolves
 * it by deleting the unit through CmdDeleteOcc. IsActual updates Entity with the unit name and
 * keeps the task while the occurrence is registered and the test fails.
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
	public class TaskUnusedCableUnit : OccTaskInfo
	{
        public TaskUnusedCableUnit(OccCableUnit occ)
            : base(occ, LRS.Instance["Project", "task_unusedCableUnit", "Cable unit is not used."])
        {
            Type = Core.Tasks.TASK_TYPE.EMPTY_CABLE_UNIT;
			IsResolvable = true;
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;

            Entity = Occurrence.Name;

            return !TestEmptyCableUnit(Occurrence, GetOrganizer());
        }

        public override bool Execute(CommandInvoker ci)
        {
            // Returns true even when the occurrence is no longer registered, so a unit already
            // removed counts as handled.
            if (IsOccRegistered())
            {
                CmdDeleteOcc delocc = new CmdDeleteOcc(GetOrganizer(), Occurrence, true);
                ci.ExecuteCommand(delocc);
            }
            return true;
        }

        /// <summary>
        /// Any occurrence that is not an OccCableUnit passes; a unit passes with at least one
        /// Connection slave.
        /// </summary>
        internal static bool TestEmptyCableUnit(BaseOccurrence bo, FlexBaseOrganizer org)
        {
            if (!(bo is OccCableUnit occunit))
                return true;

            return org.GetSlavedOccs(occunit, RelationType.Connection).Count > 0;
        }
	}
}
