using System.Linq;

namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class CuLayoutGraphEndNode : CuLayoutGraphNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CuLayoutGraphEndNode"/> class.
        /// </summary>
        public CuLayoutGraphEndNode()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CuLayoutGraphEndNode"/> class.
        /// </summary>
        /// <param name="id">The node identifier.</param>
        /// <param name="name">The node name.</param>
        public CuLayoutGraphEndNode(string id, string name) : base(id, name, LayoutNodeTypeEnum.Endpoint) { }
        /// <summary>
        /// Chains to the endpoint constructor, so NodeType is always Endpoint before the occurrence
        /// type is recorded.
        /// </summary>
        public CuLayoutGraphEndNode(string id, string name, OCC_TYPE occType) : this(id, name)
        {
            _occType = occType;
        }

        /// <summary>
        /// Determines whether this instance is part of symetric fan
        /// term symetric fan is somehotw inconsistent:In diagram A is part of fan but in diagram B it is not. <br></br>
        /// Diagram A:<br></br>
        /// Start--EconnectionPoint--Wire---Wire2--EconectionPoint--Cuble <br></br>
        /// Diagram B: <br></br>
        /// Start--EconectionPoint---Wire2--Wire---StandardNodePars--LeadingPart--LeadingtPartEndNode--Cuble
        /// </summary>
        /// <returns><c>true</c> if this instance is part of symetric fan; otherwise, <c>false</c>.</returns>
        public bool IsPartOfSymetricFan(CuLayoutGraph graph)
        {
            // Single() throws unless this end node has exactly one surrounding node.
            CuLayoutGraphNode predecessor = graph.GetSurroundingNodes(this).Single();
            // Counts the endpoint neighbours of that one neighbour, this node included. An even
            // count means symmetric: with 2 endpoints the result is true, with 3 it is false.
            return graph.GetSurroundingNodes(predecessor).Where(node => node.NodeType == LayoutNodeTypeEnum.Endpoint).Count() % 2 == 0;
        }
    }
}
