using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.MathLib.Graph.Algorithms
{
    /// <summary>
    /// Types of the A* search of <see cref="Graph{TObj, TNode, TEdge}"/>.
    /// </summary>
    public static class AStar<TEdge, TNode, TObj>
        where TNode : GraphNode<TObj>
        where TEdge : GraphEdge<TObj, TNode>
    {
        /// <summary>The question put to the edge filter: may the search go on along <see cref="DesiredEdge"/> after <see cref="PrevEdge"/>?</summary>
        public class CanUseEdgeData
        {
            public CanUseEdgeData(TEdge prevEdge, TEdge desiredEdge)
            {
                PrevEdge = prevEdge;
                DesiredEdge = desiredEdge;
            }

            /// <summary>The edge the search arrived by; null at the start node.</summary>
            public TEdge PrevEdge { get; }

            public TEdge DesiredEdge { get; }
        }
    }

}
