/*
 * Relates a 2D wire terminal to the 2D counterparts of its 3D terminal's nodes, each relation
 * running from node to terminal as NodeToObject with order 0.
 */
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.Adapters
{
    public class WireTerminalAdapter : BaseAdapter
    {
        public override void CreateRelationsships(
            BaseOccurrence occ2D,
            OccCCableUnit cableUnit,
            FlexDesigner designer3D,
            FlexCableDrawing designer2D,
            OccurrenceTracker occTracker)
        {
            base.CreateRelationsships(occ2D, cableUnit, designer3D, designer2D,occTracker);
            OccCWireTerminal terminal = occ2D as OccCWireTerminal;
            // The null-conditional chain turns a missing 2D terminal or 3D terminal into an empty
            // node sequence, so nothing beyond the base relations is added.
            var occ3DTerminal = designer3D.GetOccurrenceByID(terminal?.IDW) as OccWireTerminal;
            foreach (var node in occ3DTerminal?.Nodes ?? Enumerable.Empty<OccNode>())
            {
                var cNode = designer2D.GetOccurrenceByIDW(node.ID) as OccCNode;
                // Nodes without a 2D counterpart are skipped.
                if (cNode != null)
                {
                    designer2D.AddOccOccRelation(cNode, terminal, RelationType.NodeToObject, 0, GetRelationActions(RelationType.NodeToObject));
                }
            }
        }
    }
}
