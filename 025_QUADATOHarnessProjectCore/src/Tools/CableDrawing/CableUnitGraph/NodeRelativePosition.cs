/*
 * Plain data holder that pairs a node with a surrounding node, each known by two string ids,
 * together with a 3D relative position and a side direction; it holds no logic.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class NodeRelativePosition
    {
        public string NodeId { get; set; }

        public string NodeIdw { get; set; }

        public string SurrNodeId { get; set; }

        public string SurrNodeIdw { get; set; }

        public Vector3 RelativePosition { get; set; }

        public DirectionEnum Side { get; set; }
    }
}
