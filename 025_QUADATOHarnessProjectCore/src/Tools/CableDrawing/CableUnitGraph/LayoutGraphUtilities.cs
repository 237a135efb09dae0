/*
 * Extension methods that turn any sequence of layout graph nodes into the node list, which keeps
 * order and duplicates, or into the node hash set, which keeps one node per ID.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public static class LayoutGraphUtilities
    {
        public static CuLayoutGraphNodesList ToNodesList(this IEnumerable<CuLayoutGraphNode> nodes)
        {
            return new CuLayoutGraphNodesList(nodes);
        }

        public static CuLayoutGraphNodesHashSet ToNodesHashSet(this IEnumerable<CuLayoutGraphNode> nodes)
        {
            return new CuLayoutGraphNodesHashSet(nodes);
        }
    }
}
