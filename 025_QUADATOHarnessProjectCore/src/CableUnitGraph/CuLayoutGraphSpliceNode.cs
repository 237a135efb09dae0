// The layout graph node of a special
// component (splice). Whether it lays out as an end of the cable unit or as an inner point depends
// on the graph: a splice hanging at the end of one branch is an end point, one with wires on more
// than one side is an inner point.
using System.Linq;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class CuLayoutGraphSpliceNode : CuLayoutGraphNode
    {
        public CuLayoutGraphSpliceNode()
        { }

        public CuLayoutGraphSpliceNode(string id, string name, OCC_TYPE occType) : base(id, name, LayoutNodeTypeEnum.ControlPoint, occType) { }

        /// <summary>
        /// Sets <see cref="CuLayoutGraphNode.NodeType"/> from the neighbours of the node in
        /// <paramref name="graph"/>: one neighbour (or none) makes it an end point.
        /// </summary>
        public void ComputeGraphType(CuLayoutGraph graph, FlexCableDrawing organizer)
        {
            NodeType = graph.GetSurroundingNodes(this).Count() > 1 ? LayoutNodeTypeEnum.ControlPoint : LayoutNodeTypeEnum.Endpoint;
        }
    }
}
