using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.MathLib.Graph.CuGraphs
{
    /// <summary>
    /// A node of a cable unit graph, standing for an identifiable object (its ID is the object's ID).
    /// </summary>
    public abstract class CuGraphNode : GraphNode<IIDentifiable>, IIDentifiable
    {
        protected CuGraphNode(IIDentifiable nodeObject, string name)
            : base(name, nodeObject, nodeObject?.ID)
        {
        }

        /// <summary>A new node of the same kind for another object.</summary>
        protected abstract CuGraphNode CreateInstance(IIDentifiable nodeObject, string name);

        public override string DebuggerDisplay => "CuGraphNode " + _id;
    }

    /// <summary>
    /// An edge of a cable unit graph (no direction).
    /// </summary>
    public abstract class CuGraphEdge<TNode> : GraphNonOrientedEdge<IIDentifiable, TNode>
        where TNode : CuGraphNode
    {
        protected CuGraphEdge()
        {
        }

        protected CuGraphEdge(TNode n1, TNode n2)
            : base(n1, n2)
        {
        }

        protected CuGraphEdge(TNode n1, TNode n2, double? cost)
            : base(n1, n2, cost)
        {
        }

        /// <summary>A new edge of the same kind between two nodes.</summary>
        protected abstract CuGraphEdge<TNode> CreateInstance(TNode from, TNode to);

        /// <summary>The same edge the other way round.</summary>
        public CuGraphEdge<TNode> Reversed() => CreateInstance(To, From);
    }
}
