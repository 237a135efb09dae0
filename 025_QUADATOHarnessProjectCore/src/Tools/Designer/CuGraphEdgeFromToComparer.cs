using QUADATO.Harness.MathLib.Graph.CuGraphs;

namespace QUADATO.Harness.ProjectCore.Tools.Designer {
    /// <summary>
    /// CuGraph edge comparer based on the IDs of the edge end nodes, regardless of direction.
    /// </summary>
    /// <typeparam name="TEdge">The type of CuGraph edge. This type must be inherited from <see cref="CuGraphEdge{TNode}"/>.</typeparam>
    /// <typeparam name="TNode">The type of CuGraph node. This type must be inherited from <see cref="CuGraphNode"/>.</typeparam>
    public abstract class CuGraphEdgeFromToComparer<TEdge, TNode> : System.Collections.Generic.IEqualityComparer<TEdge>
      where TEdge : CuGraphEdge<TNode> where TNode : CuGraphNode {

        /// <summary>
        /// Edges match when their end node IDs match in either direction, so A-B equals B-A.
        /// </summary>
        public bool Equals(TEdge x, TEdge y) {
            return x.From.ID == y.From.ID && x.To.ID == y.To.ID || x.From.ID == y.To.ID && x.To.ID == y.From.ID;
        }

        /// <summary>
        /// XOR is order independent, keeping the hash consistent with the direction-free equality
        /// above.
        /// </summary>
        public int GetHashCode(TEdge obj) {
            return obj.From.ID.GetHashCode() ^ obj.To.ID.GetHashCode();
        }
    }
}
