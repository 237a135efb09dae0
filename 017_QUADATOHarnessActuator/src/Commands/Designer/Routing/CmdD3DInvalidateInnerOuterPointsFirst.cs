/*
 * Makes undoing a subpart's support-run deletion also recompute the inner and outer points of a
 * cable subpart graph, after the base Undo has restored the run. For any other occurrence type,
 * Undo behaves exactly as the base command does.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Prepares the command to invalidate inner/outer points of subpart before deleting a subpart's supportrun
    /// </summary>
    public class CmdD3DInvalidateInnerOuterPointsFirst : CmdDeleteOccSupportRunFirst
    {
        public CmdD3DInvalidateInnerOuterPointsFirst(FlexBaseOrganizer org, BaseOccurrence cableSubpart)
            : base(org, cableSubpart) { }

        public override void Undo()
        {
            base.Undo();
            // The recompute applies only when the wrapped occurrence is an OccCablesSubpartGraph.
            if (Utils.ObjectIs<OccCablesSubpartGraph>(_occ))
            {
                OccCablesSubpartGraph.ReevaluateInnerOuterPoints(_occ as OccCablesSubpartGraph);
            }
        }
    }
}
