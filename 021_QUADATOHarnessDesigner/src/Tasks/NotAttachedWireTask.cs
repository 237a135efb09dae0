/*
 * Reports a wire whose node has no connected pin. IsActual looks up the node by its stored ID on
 * every call and refreshes the entity and message from the current names. The task is actual only
 * while the node's GetConnectedPin(false) returns null.
 */
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Tasks;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Designer.Tasks
{
    class NotAttachedWireTask : NotAttachedSingleWireBaseTask
    {
        public NotAttachedWireTask(BaseOccurrence wire, OccNode node) : base(wire, node)
        {
        }

        public override bool IsActual()
        {
            if (!IsOccRegistered())
            {
                return false;
            }
            // A node that can no longer be found makes the task stale, so the task reports false.
            OccNode node = SelfControler<BaseOccurrence>.FindInstance(_nodeID) as OccNode;
            if (node is null)
            {
                return false;
            }

            Entity = Occurrence.Name;
            Message = TaskInfo.ComposeMessage(_lrs, node.Name);
            return node.GetConnectedPin(false) is null;
        }
    }
}
