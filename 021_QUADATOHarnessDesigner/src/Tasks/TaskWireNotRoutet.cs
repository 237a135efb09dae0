/*
 * Flags a free wire that is not bundled anywhere; the task has no automatic resolution, and
 * IsActual refreshes Entity with the wire name.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Common.LrsSystem;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskWireNotRoutet : OccTaskInfo
    {
        private static string _lrs = LRS.Instance["Project", "task_WireNotRouted", "task_WireNotRouted"];

        public TaskWireNotRoutet(OccWire wire)
            : base(wire, _lrs)
        {
            Type = TASK_TYPE.NON_ROUTET_WIRE;
            IsResolvable = false;
        }
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;

            Entity = Occurrence.Name;
            return !TestIsRouted(Occurrence as OccWire);
        }

        /// <summary>
        /// Routed means bundled somewhere or not marked as a free wire; only a free, unbundled wire
        /// fails.
        /// </summary>
        public static bool TestIsRouted(OccWire wire)
        {
            return wire.IsBundledAnywhere || !wire.IsFreeWire;
        }
    }
}
