using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    /// <summary>
    /// Represents a task that obtains and stores information regarding single <see cref="BaseOccurrence"/> (within designer doc) due to
    /// not belonging to HarnessID.
    /// </summary>
    internal class TaskHarnessID : OccTaskInfo
    {
        /// <summary>
        /// Occurrences already visited while searching for a harness.
        /// </summary>
        private Dictionary<string, bool> _visited;

        /// <summary>
        /// Construct task on given occurrence.
        /// </summary>
        /// <param name="bo">The bo.</param>
        public TaskHarnessID(BaseOccurrence bo) :
            base(bo, Common.Singleton<Common.LrsSystem.LRS>.Instance["Project", "task_harnessID", "task_harnessID"])
        {
            IsResolvable = true;
            Type = TASK_TYPE.HARNESS;
        }

        /// <summary>
        /// checks if entry is actual from the document point of view
        /// If task is not needed anymore returns false
        /// </summary>
        /// <returns></returns>
        public override bool IsActual()
        {
            if (!IsOccRegistered())
                return false;
            // With no harness in the document there is nothing to assign, so the task is not
            // shown.
            if (!GetOrganizer().GetOrganizerOccurrences<OccHarness, OccHarness>().Any())
                return false;

            if (!IsOccRegistered())
                return false;

            // Parts excluded from the BOM do not need a harness.
            if (Occurrence is OccPart part && !part.InBom)
                return false;
            
            Entity = Occurrence.Name;
            // The task is actual only while the occurrence has no Harness master.
            return GetOrganizer().GetMasterOccs(Occurrence, RelationType.Harness).Count == 0;
        }

        /// <summary>
        /// Executes the specified action.
        /// </summary>
        /// <param name="ci">The command invoker.</param>
        /// <returns></returns>
        public override bool Execute(CommandInvoker ci)
        {
            if (!IsActual())
                return false;

            OccHarness oh = null;
            // The visited set is reset on each run so that earlier searches do not hide
            // occurrences. It also stops endless recursion on cyclic master/slave links.
            _visited = new Dictionary<string, bool>();
            // Prefers the harness of the nearest related occurrence. Masters are searched before
            // slaves, depth-first, and the first match wins.
            oh = GetHrnesRecursive(Occurrence);
            if (null == oh)
            {
                // Otherwise the first harness in the organizer is used. If there is none, nothing
                // changes but the result is still true.
                oh = GetOrganizer().GetOrganizerOccurrences(GetOrganizer().ID, typeof(OccHarness)).FirstOrDefault() as OccHarness;
            }

            if (oh != null)
            {
                ci.ExecuteCommand(new CmdD3DPropagateHarnessID(GetOrganizer(), new[] { Occurrence }, oh, true));
            }

            return true;
        }

        /// <summary>
        /// Gets the harness recursive.
        /// </summary>
        /// <param name="b">The b.</param>
        /// <returns></returns>
        private OccHarness GetHrnesRecursive(BaseOccurrence b)
        {
            if (_visited.ContainsKey(b.ID)) return null;
            _visited[b.ID] = true;
            OccHarness oh;
            foreach (BaseOccurrence mst in GetOrganizer().GetMasterOccs(b))
            {
                // The cast assumes that any Harness master is an OccHarness. Any other type
                // would throw.
                oh = (OccHarness)GetOrganizer().GetMasterOccsFirst(mst, RelationType.Harness);
                if (null != oh)
                    return oh;
                oh = GetHrnesRecursive(mst);
                if (null != oh)
                    return oh;
            }
            foreach (BaseOccurrence sl in GetOrganizer().GetSlavedOccs(b))
            {
                oh = (OccHarness)GetOrganizer().GetMasterOccsFirst(sl, RelationType.Harness);
                if (null != oh)
                    return oh;
                oh = GetHrnesRecursive(sl);
                if (null != oh)
                    return oh;
            }
            return null;
        }

        #region helper methods

        /// <summary>
        /// Adds to designer select set.
        /// </summary>
        /// <param name="designerDoc">The designer document.</param>
        /// <param name="occurrences">The occurrences.</param>
        private void AddToDesignerSelectSet(FlexBaseOrganizer designerDoc, List<BaseOccurrence> occurrences)
        {
            List<BaseOccurrence> fitObjectList = new List<BaseOccurrence>();
            foreach (BaseOccurrence inst in occurrences)
            {
                // Only occurrences still registered in their own organizer are made visible and
                // selected.
                if (inst != null && inst.GetParentOrganizer() != null && inst.GetParentOrganizer().IsOccRegistered(inst))
                {
                    inst.SetVisibility(true, null);
                    fitObjectList.Add(inst);
                }
            }
            designerDoc.SelectSet.Add(fitObjectList);
        }
        #endregion helper methods
    }
}
