using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.MathLib.Graph.Comparers
{
    /// <summary>
    /// A one-to-one correspondence between the nodes and edges of two graphs (graph A to graph B).
    /// </summary>
    public class GraphMapping<TObj, TNode, TEdge>
        where TNode : GraphNode<TObj>
        where TEdge : GraphEdge<TObj, TNode>
    {
        private readonly Dictionary<TNode, TNode> _nodes = new Dictionary<TNode, TNode>();
        private readonly Dictionary<TEdge, TEdge> _edges = new Dictionary<TEdge, TEdge>(new RefComparer<TEdge>());

        public IReadOnlyDictionary<TNode, TNode> Nodes => _nodes;

        public IReadOnlyDictionary<TEdge, TEdge> Edges => _edges;

        public bool IsNodeMapped(TNode nodeA) => _nodes.ContainsKey(nodeA);

        public bool IsTargetNodeUsed(TNode nodeB) => _nodes.Values.Contains(nodeB);

        public bool IsEdgeMapped(TEdge edgeA) => _edges.ContainsKey(edgeA);

        public bool IsTargetEdgeUsed(TEdge edgeB) => _edges.Values.Any(e => ReferenceEquals(e, edgeB));

        public TNode GetMapped(TNode nodeA) => _nodes.TryGetValue(nodeA, out TNode b) ? b : null;

        internal void Map(TNode a, TNode b) => _nodes[a] = b;

        internal void Unmap(TNode a) => _nodes.Remove(a);

        internal void Map(TEdge a, TEdge b) => _edges[a] = b;

        internal void Unmap(TEdge a) => _edges.Remove(a);

        /// <summary>
        /// True when every node and edge of A maps to a distinct one of B, all of B is reached, and each edge joins the
        /// images of its ends.
        /// </summary>
        public bool IsValid(Graph<TObj, TNode, TEdge> graphA, Graph<TObj, TNode, TEdge> graphB)
        {
            if (_nodes.Count != graphA.NodeCount || graphA.NodeCount != graphB.NodeCount ||
                _edges.Count != graphA.EdgeCount || graphA.EdgeCount != graphB.EdgeCount)
                return false;
            if (_nodes.Values.Distinct().Count() != _nodes.Count || _edges.Values.Distinct(new RefComparer<TEdge>()).Count() != _edges.Count)
                return false;
            foreach (var kv in _edges)
            {
                TNode from = GetMapped(kv.Key.From), to = GetMapped(kv.Key.To);
                if (from == null || to == null || !MappingCreator<TObj, TNode, TEdge>.Joins(kv.Value, from, to))
                    return false;
            }
            return true;
        }

        /// <summary>The pairs as text, one per line ("a -> b").</summary>
        public string PrintMapping()
        {
            var sb = new StringBuilder();
            foreach (var kv in _nodes)
                sb.AppendLine(kv.Key + " -> " + kv.Value);
            foreach (var kv in _edges)
                sb.AppendLine("[" + kv.Key + "] -> [" + kv.Value + "]");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Finds a <see cref="GraphMapping{TObj, TNode, TEdge}"/> between two graphs (an isomorphism) by backtracking;
    /// subclasses narrow which nodes and edges may pair.
    /// </summary>
    public class MappingCreator<TObj, TNode, TEdge>
        where TNode : GraphNode<TObj>
        where TEdge : GraphEdge<TObj, TNode>
    {
        private readonly Graph<TObj, TNode, TEdge> _graphA;
        private readonly Graph<TObj, TNode, TEdge> _graphB;

        public MappingCreator(Graph<TObj, TNode, TEdge> graphA, Graph<TObj, TNode, TEdge> graphB)
        {
            _graphA = graphA;
            _graphB = graphB;
        }

        /// <summary>A mapping of graph A onto graph B; null when the graphs do not correspond.</summary>
        public GraphMapping<TObj, TNode, TEdge> CreateMap()
        {
            if (_graphA.NodeCount != _graphB.NodeCount || _graphA.EdgeCount != _graphB.EdgeCount)
                return null;
            var mapping = new GraphMapping<TObj, TNode, TEdge>();
            // most connected nodes first: fewer candidates early
            List<TNode> order = _graphA.GetNodes().OrderByDescending(n => _graphA.GetAllEdges(n).Count()).ToList();
            return MapNodes(mapping, order, 0) ? mapping : null;
        }

        /// <summary>The nodes of graph B that <paramref name="node"/> of graph A may pair with (unused ones of the same degree).</summary>
        protected virtual IEnumerable<TNode> GetMappableNodes(GraphMapping<TObj, TNode, TEdge> mapping, TNode node)
        {
            int degree = _graphA.GetAllEdges(node).Count();
            return _graphB.GetNodes().Where(n => !mapping.IsTargetNodeUsed(n) && _graphB.GetAllEdges(n).Count() == degree);
        }

        /// <summary>
        /// The unused edges of graph B that <paramref name="edgeA"/> (reached from <paramref name="nodeA"/>) may pair with:
        /// those joining the images of its ends.
        /// </summary>
        protected virtual IEnumerable<TEdge> GetMappableEdges(GraphMapping<TObj, TNode, TEdge> mapping, TEdge edgeA, TNode nodeA)
        {
            TNode from = mapping.GetMapped(edgeA.From), to = mapping.GetMapped(edgeA.To);
            if (from == null || to == null)
                return Enumerable.Empty<TEdge>();
            return _graphB.GetAllEdges(from).Where(e => !mapping.IsTargetEdgeUsed(e) && Joins(e, from, to));
        }

        internal static bool Joins(TEdge e, TNode from, TNode to)
        {
            bool same = e.From.ID == from.ID && e.To.ID == to.ID;
            bool reversed = e.From.ID == to.ID && e.To.ID == from.ID;
            return e is GraphNonOrientedEdge<TObj, TNode> ? same || reversed : same;
        }

        private bool MapNodes(GraphMapping<TObj, TNode, TEdge> mapping, List<TNode> order, int index)
        {
            if (index == order.Count)
                return true;
            TNode a = order[index];
            foreach (TNode b in GetMappableNodes(mapping, a).ToList())
            {
                mapping.Map(a, b);
                var mappedEdges = new List<TEdge>();
                if (MapEdgesOf(mapping, a, mappedEdges) && MapNodes(mapping, order, index + 1))
                    return true;
                foreach (TEdge e in mappedEdges)
                    mapping.Unmap(e);
                mapping.Unmap(a);
            }
            return false;
        }

        /// <summary>Pairs every edge between <paramref name="a"/> and already mapped nodes; false when one cannot pair.</summary>
        private bool MapEdgesOf(GraphMapping<TObj, TNode, TEdge> mapping, TNode a, List<TEdge> mappedEdges)
        {
            foreach (TEdge e in _graphA.GetAllEdges(a))
            {
                if (mapping.IsEdgeMapped(e) || mapping.GetMapped(e.GetOposite(a)) == null)
                    continue;
                TEdge target = GetMappableEdges(mapping, e, a).FirstOrDefault();
                if (target == null)
                    return false;
                mapping.Map(e, target);
                mappedEdges.Add(e);
            }
            return true;
        }
    }

    /// <summary>Compares by reference.</summary>
    internal sealed class RefComparer<T> : IEqualityComparer<T>
        where T : class
    {
        public bool Equals(T a, T b) => ReferenceEquals(a, b);

        public int GetHashCode(T o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
    }
}
