/*
 * Reports a connector in which one terminal level designation is used on more than one level. The
 * task is unresolvable and is tied to the connector occurrence. Execute selects that connector;
 * IsActual re-counts the designation on it.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    internal class TaskDuplicitTerminalDesignation : OccTaskInfo
    {

        private readonly string _designation;

        public TaskDuplicitTerminalDesignation(string designation, OccConnector occ, FlexBaseOrganizer org)
         : base(occ.ID, occ.Name, occ.Type, org, Singleton<LRS>.Instance["Project", "task_duplicitTerminalDesignation", "task_duplicitTerminalDesignation"], Core.Tasks.TASK_TYPE.INVALID_TERMINAL_STRIP, false)
        {
            _designation = designation;
            IsResolvable = false;
        }

        public override string GetHashString()
        {
            // The class name is part of the key, so this task stays separate from the other
            // INVALID_TERMINAL_STRIP tasks on the same connector. The designation is not part of
            // the key.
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
            if (!IsOccRegistered())
                return false;

            OccConnector oc = Occurrence as OccConnector;

            Entity = oc.Name;

            // Groups the levels by designation value. For example, with L1="A", L2="A", L3="B" and
            // _designation "A", the "A" group has 2 entries, so the task is actual.
            foreach (var group in oc.TerminalLevelDesignations.GroupBy(pair => pair.Value))
            {
                if (group.Key == _designation && group.Count() > 1)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
