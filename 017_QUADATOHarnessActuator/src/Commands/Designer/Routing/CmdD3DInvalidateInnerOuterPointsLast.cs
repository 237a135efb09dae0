/*
 * Makes redoing a subpart's support-run deletion also recompute the inner and outer points of a
 * cable subpart graph, once the base Redo has applied the change. For any other occurrence type,
 * Redo is unchanged. The 'first' variant does the same recompute on Undo.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Core.Utils;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
    /// <summary>
    /// Invalidates references of inner/outer points on a subpart after the command's execution
    /// </summary>
    public class CmdD3DInvalidateInnerOuterPointsLast : CmdDeleteOccSupportRunLast
    {
        public CmdD3DInvalidateInnerOuterPointsLast(FlexBaseOrganizer org, BaseOccurrence cableSubpart)
            : base(org, cableSubpart) { }

        public override void Redo()
        {
            base.Redo();
            if (Utils.ObjectIs<OccCablesSubpartGraph>(_occ))
            {
                OccCablesSubpartGraph.ReevaluateInnerOuterPoints(_occ as OccCablesSubpartGraph);
            }
        }
    }
}
