using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using QUADATO.Harness.Common.DataStructures;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Graph.Algorithms;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;

namespace QUADATO.Harness.MathLib.Graph
{
    /// <summary>
    /// A node of a <see cref="Graph{TObj, TNode, TEdge}"/> standing for an object; identified by <see cref="ID"/>.
    /// </summary>
    public abstract class GraphNode<TObj> : ICloneable
    {
        protected string _id;
        protected string _name;
        protected TObj _object;

        /// <summary>A node for <paramref name="nodeObject"/>; its ID is the object's ID when it has one, else the name.</summary>
        protected GraphNode(string name, TObj nodeObject)
            : this(name, nodeObject, (nodeObject as IIDentifiable)?.ID ?? name)
        {
        }

        protected GraphNode(string name, TObj nodeObject, string id)
        {
            _object = nodeObject;
            _id = id;
            _name = name;
        }

        /// <summary>The node's ID; 025's cable drawing renumbers nodes by setting it.</summary>
        public string ID
        {
            get => _id;
            set => _id = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>The object the node stands for.</summary>
        public TObj Object => _object;

        public virtual string DebuggerDisplay => "Node " + _id;

        public virtual object Clone() => MemberwiseClone();

        public override string ToString() => _name ?? _id;
    }

    /// <summary>
    /// An edge between two nodes, with an optional cost. Directed: two edges are equal when they join the same nodes
    /// in the same direction.
    /// </summary>
    public abstract class GraphEdge<TObj, TNode> : IEquatable<GraphEdge<TObj, TNode>>, ICloneable
        where TNode : GraphNode<TObj>
    {
        protected GraphEdge()
        {
        }

        protected GraphEdge(TNode from, TNode to, double? cost = null)
        {
            From = from;
            To = to;
            Cost = cost;
        }

        public TNode From { get; set; }
        public TNode To { get; set; }

        /// <summary>Cost (length) of the edge; null when not given.</summary>
        public double? Cost { get; set; }

        /// <summary>The node at the other end of the edge from <paramref name="node"/>.</summary>
        public TNode GetOposite(TNode node) => SameNode(From, node) ? To : From;

        public bool Contains(TNode node) => SameNode(From, node) || SameNode(To, node);

        public virtual bool Equals(GraphEdge<TObj, TNode> other)
        {
            return !ReferenceEquals(other, null) && SameNode(From, other.From) && SameNode(To, other.To);
        }

        public override bool Equals(object obj) => Equals(obj as GraphEdge<TObj, TNode>);

        public override int GetHashCode() => (From?.ID?.GetHashCode() ?? 0) * 397 ^ (To?.ID?.GetHashCode() ?? 0);

        /// <summary>Text describing the edge (the DOT export labels the edge with it); none by default.</summary>
        public virtual string Description => null;

        public virtual string DebuggerDisplay => "Edge " + From?.ID + " -> " + To?.ID;

        public virtual object Clone() => MemberwiseClone();

        public override string ToString() => From + " - " + To;

        protected static bool SameNode(TNode a, TNode b)
        {
            if (ReferenceEquals(a, b))
                return true;
            return !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && a.ID == b.ID;
        }
    }

    /// <summary>
    /// An edge without direction: two edges are equal when they join the same two nodes either way round.
    /// </summary>
    public abstract class GraphNonOrientedEdge<TObj, TNode> : GraphEdge<TObj, TNode>
        where TNode : GraphNode<TObj>
    {
        protected GraphNonOrientedEdge()
        {
        }

        protected GraphNonOrientedEdge(TNode from, TNode to, double? cost = null)
            : base(from, to, cost)
        {
        }

        public override bool Equals(GraphEdge<TObj, TNode> other)
        {
            if (ReferenceEquals(other, null))
                return false;
            return (SameNode(From, other.From) && SameNode(To, other.To)) || (SameNode(From, other.To) && SameNode(To, other.From));
        }

        public override int GetHashCode() => (From?.ID?.GetHashCode() ?? 0) ^ (To?.ID?.GetHashCode() ?? 0);
    }

    /// <summary>
    /// A graph (parallel edges allowed) of nodes standing for objects of type <typeparamref name="TObj"/>, joined by
    /// edges. Keeps for every node the set of edges touching it (<c>_nDict</c>).
    /// </summary>
    public abstract class Graph<TObj, TNode, TEdge>
        where TNode : GraphNode<TObj>
        where TEdge : GraphEdge<TObj, TNode>
    {
        protected readonly List<TNode> _nodes = new List<TNode>();
        protected readonly List<TEdge> _edges = new List<TEdge>();
        protected readonly Dictionary<TNode, HashSet<TEdge>> _nDict = new Dictionary<TNode, HashSet<TEdge>>();

        /// <summary>A new empty graph of the same kind.</summary>
        protected abstract Graph<TObj, TNode, TEdge> NewInstance();

        /// <summary>A new node standing for <paramref name="data"/> (not added).</summary>
        public abstract TNode CreateNode(TObj data, string name = null);

        /// <summary>A new edge between two nodes (not added).</summary>
        public abstract TEdge CreateEdge(TNode n1, TNode n2, double? cost);

        public IEnumerable<TNode> GetNodes() => _nodes;

        public IEnumerable<TEdge> GetEdges() => _edges;

        public int NodeCount => _nodes.Count;

        public int EdgeCount => _edges.Count;

        public TNode GetNodeByID(string id) => _nodes.FirstOrDefault(n => n.ID == id);

        /// <summary>Adds a node; a node with the same ID already there is returned instead.</summary>
        public virtual TNode AddNode(TNode node)
        {
            TNode existing = GetNodeByID(node.ID);
            if (existing != null)
                return existing;
            _nodes.Add(node);
            _nDict[node] = new HashSet<TEdge>(ReferenceComparer.Instance);
            return node;
        }

        /// <summary>Adds a node standing for the object <paramref name="data"/>.</summary>
        public TNode AddNodeByObject(TObj data, string name = null) => AddNode(CreateNode(data, name));

        /// <summary>Adds an edge, its end nodes too when missing. Parallel edges are kept.</summary>
        public virtual TEdge AddEdge(TEdge edge)
        {
            AddNode(edge.From);
            AddNode(edge.To);
            _edges.Add(edge);
            _nDict[GetNodeByID(edge.From.ID)].Add(edge);
            _nDict[GetNodeByID(edge.To.ID)].Add(edge);
            return edge;
        }

        public TEdge AddEdge(TNode n1, TNode n2, double? cost = null) => AddEdge(CreateEdge(n1, n2, cost));

        /// <summary>The node standing for <paramref name="data"/> (same object, or same ID for identifiable objects); null when none.</summary>
        public TNode GetNodeByObject(TObj data)
        {
            string id = (data as IIDentifiable)?.ID;
            return _nodes.FirstOrDefault(n => ReferenceEquals(n.Object, data) || (id != null && n.ID == id));
        }

        /// <summary>Adds an edge between the nodes standing for two objects, adding those nodes when missing.</summary>
        public TEdge AddEdge(TObj data1, TObj data2, double? cost = null)
        {
            TNode n1 = GetNodeByObject(data1) ?? AddNode(CreateNode(data1));
            TNode n2 = GetNodeByObject(data2) ?? AddNode(CreateNode(data2));
            return AddEdge(n1, n2, cost);
        }

        public bool ContainsEdge(TEdge edge) => _edges.Contains(edge);

        /// <summary>
        /// Removes the edge (this very edge object); with <paramref name="removeSingleNodes"/> its end nodes go too
        /// when no other edge touches them.
        /// </summary>
        public virtual void RemoveEdge(TEdge edge, bool removeSingleNodes = false)
        {
            int i = _edges.FindIndex(e => ReferenceEquals(e, edge));
            if (i >= 0)
                _edges.RemoveAt(i);
            foreach (TNode n in new[] {edge.From, edge.To})
            {
                TNode node = n == null ? null : GetNodeByID(n.ID);
                if (node == null)
                    continue;
                if (DoesNDictContainEdge(edge, node))
                    RemoveFromNDict(edge, node);
                if (removeSingleNodes && _nDict[node].Count == 0)
                    RemoveNode(node);
            }
        }

        /// <summary>Removes a node and every edge touching it.</summary>
        public virtual void RemoveNode(TNode node)
        {
            TNode own = node == null ? null : GetNodeByID(node.ID);
            if (own == null)
                return;
            foreach (TEdge e in GetAllEdges(own).ToList())
                RemoveEdge(e);
            _nDict.Remove(own);
            _nodes.Remove(own);
        }

        /// <summary>Removes the nodes no edge touches.</summary>
        public void RemoveSingleNodes()
        {
            foreach (TNode n in _nodes.Where(n => !_nDict.TryGetValue(n, out var es) || es.Count == 0).ToList())
                RemoveNode(n);
        }

        /// <summary>All edges.</summary>
        public IEnumerable<TEdge> GetAllEdges() => _edges;

        /// <summary>The edges joining the two nodes (either way round).</summary>
        public IEnumerable<TEdge> GetAllEdgesBetween(TNode n1, TNode n2)
        {
            return GetAllEdges(n1).Where(e => (e.From.ID == n1.ID && e.To.ID == n2.ID) || (e.From.ID == n2.ID && e.To.ID == n1.ID));
        }

        /// <summary>The edges touching <paramref name="node"/>.</summary>
        public IEnumerable<TEdge> GetAllEdges(TNode node)
        {
            TNode own = node == null ? null : GetNodeByID(node.ID);
            return own != null && _nDict.TryGetValue(own, out var es) ? es : Enumerable.Empty<TEdge>();
        }

        /// <summary>The edges leaving <paramref name="node"/>: those starting there, in a graph without directions all touching it.</summary>
        public virtual IEnumerable<TEdge> GetEdgesFrom(TNode node) => GetAllEdges(node).Where(e => e.From != null && e.From.ID == node.ID);

        /// <summary>The nodes joined to <paramref name="node"/> by an edge.</summary>
        public IEnumerable<TNode> GetNeighbours(TNode node) => GetAllEdges(node).Select(e => e.GetOposite(node)).Distinct();

        public virtual void Clear()
        {
            _nodes.Clear();
            _edges.Clear();
            _nDict.Clear();
        }

        /// <summary>
        /// The cheapest route (edges in order) from <paramref name="start"/> to <paramref name="end"/> following the
        /// edges either way (edges without cost count 1); null when the nodes are not connected.
        /// </summary>
        public List<TEdge> FindRoute(TNode start, TNode end)
        {
            TNode s = GetNodeByID(start.ID), t = GetNodeByID(end.ID);
            if (s == null || t == null)
                return null;
            var dist = new Dictionary<TNode, double> {[s] = 0};
            var via = new Dictionary<TNode, TEdge>();
            var open = new HashSet<TNode> {s};
            var done = new HashSet<TNode>();
            while (open.Count > 0)
            {
                TNode cur = open.OrderBy(n => dist[n]).First();
                if (cur == t)
                    break;
                open.Remove(cur);
                done.Add(cur);
                foreach (TEdge e in _nDict[cur])
                {
                    TNode next = GetNodeByID(e.GetOposite(cur).ID);
                    if (done.Contains(next))
                        continue;
                    double d = dist[cur] + (e.Cost ?? 1.0);
                    if (!dist.TryGetValue(next, out double old) || d < old)
                    {
                        dist[next] = d;
                        via[next] = e;
                        open.Add(next);
                    }
                }
            }
            if (!dist.ContainsKey(t))
                return null;
            var route = new List<TEdge>();
            for (TNode n = t; n != s; n = GetNodeByID(via[n].GetOposite(n).ID))
                route.Insert(0, via[n]);
            return route;
        }

        /// <summary>
        /// Shortest distances from <paramref name="source"/> over the edges either way (edges without cost count 1):
        /// for every reachable node its predecessor on a shortest path (null for the source) and its distance.
        /// </summary>
        public Dictionary<TNode, Pair<TNode, double>> Dijkstra(TNode source)
        {
            var res = new Dictionary<TNode, Pair<TNode, double>>();
            TNode s = source == null ? null : GetNodeByID(source.ID);
            if (s == null)
                return res;
            var dist = new Dictionary<TNode, double> {[s] = 0};
            var pred = new Dictionary<TNode, TNode> {[s] = null};
            var open = new HashSet<TNode> {s};
            while (open.Count > 0)
            {
                TNode cur = open.OrderBy(n => dist[n]).First();
                open.Remove(cur);
                res[cur] = new Pair<TNode, double>(pred[cur], dist[cur]);
                foreach (TEdge e in _nDict[cur])
                {
                    TNode next = GetNodeByID(e.GetOposite(cur).ID);
                    if (res.ContainsKey(next))
                        continue;
                    double d = dist[cur] + (e.Cost ?? 1.0);
                    if (!dist.TryGetValue(next, out double old) || d < old)
                    {
                        dist[next] = d;
                        pred[next] = cur;
                        open.Add(next);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// A* search for the cheapest route (edges in walking order, each edge as stored, so its From/To may run
        /// against the walk) from <paramref name="start"/> to <paramref name="end"/>; <paramref name="heuristic"/>
        /// estimates the remaining cost from a node to the end (0 makes it Dijkstra). Null when unreachable.
        /// </summary>
        public List<TEdge> AStarAlgorithm(TNode start, TNode end, Func<TNode, TNode, double> heuristic)
        {
            return AStarAlgorithm(start, end, heuristic, null);
        }

        /// <summary>
        /// A* search as above; <paramref name="canUseEdge"/> (when given) may forbid stepping onto an edge right after
        /// the edge the search arrived by.
        /// </summary>
        public List<TEdge> AStarAlgorithm(TNode start, TNode end, Func<TNode, TNode, double> heuristic,
                                          Func<AStar<TEdge, TNode, TObj>.CanUseEdgeData, bool> canUseEdge)
        {
            TNode s = GetNodeByID(start.ID), t = GetNodeByID(end.ID);
            if (s == null || t == null)
                return null;
            var g = new Dictionary<TNode, double> {[s] = 0};
            var via = new Dictionary<TNode, TEdge>();
            var open = new HashSet<TNode> {s};
            var closed = new HashSet<TNode>();
            while (open.Count > 0)
            {
                TNode cur = open.OrderBy(n => g[n] + heuristic(n, t)).First();
                if (cur == t)
                {
                    var route = new List<TEdge>();
                    for (TNode n = t; n != s; n = GetNodeByID(via[n].GetOposite(n).ID))
                        route.Insert(0, via[n]);
                    return route;
                }
                open.Remove(cur);
                closed.Add(cur);
                foreach (TEdge e in _nDict[cur])
                {
                    TNode next = GetNodeByID(e.GetOposite(cur).ID);
                    if (closed.Contains(next))
                        continue;
                    if (canUseEdge != null &&
                        !canUseEdge(new AStar<TEdge, TNode, TObj>.CanUseEdgeData(via.TryGetValue(cur, out TEdge prev) ? prev : null, e)))
                        continue;
                    double d = g[cur] + (e.Cost ?? 1.0);
                    if (!g.TryGetValue(next, out double old) || d < old)
                    {
                        g[next] = d;
                        via[next] = e;
                        open.Add(next);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The connected components (edges followed either way), each as a new graph of this kind holding the
        /// component's nodes and edges; with <paramref name="cloneNodes"/> the nodes are copies, else the same objects.
        /// </summary>
        public List<Graph<TObj, TNode, TEdge>> GetConnectedComponents(bool cloneNodes)
        {
            var res = new List<Graph<TObj, TNode, TEdge>>();
            var seen = new HashSet<TNode>();
            foreach (TNode start in _nodes)
            {
                if (!seen.Add(start))
                    continue;
                Graph<TObj, TNode, TEdge> g = NewInstance();
                var stack = new Stack<TNode>();
                stack.Push(start);
                var compEdges = new HashSet<TEdge>(ReferenceComparer.Instance);
                while (stack.Count > 0)
                {
                    TNode cur = stack.Pop();
                    g.AddNode(cloneNodes ? (TNode) cur.Clone() : cur);
                    foreach (TEdge e in _nDict[cur])
                    {
                        compEdges.Add(e);
                        TNode next = GetNodeByID(e.GetOposite(cur).ID);
                        if (seen.Add(next))
                            stack.Push(next);
                    }
                }
                foreach (TEdge e in _edges.Where(compEdges.Contains))
                    g.AddEdge(cloneNodes ? g.CreateEdge(g.GetNodeByID(e.From.ID), g.GetNodeByID(e.To.ID), e.Cost) : e);
                res.Add(g);
            }
            return res;
        }

        /// <summary>
        /// A cycle basis: for every edge that closes a loop in a spanning forest (edges followed either way), the
        /// edges of that loop, the closing edge last. Parallel edges give two-edge cycles.
        /// </summary>
        public IEnumerable<IEnumerable<TEdge>> FindCycles()
        {
            var parentEdge = new Dictionary<TNode, TEdge>();
            var depth = new Dictionary<TNode, int>();
            var treeEdges = new HashSet<TEdge>(ReferenceComparer.Instance);
            foreach (TNode root in _nodes)
            {
                if (depth.ContainsKey(root))
                    continue;
                depth[root] = 0;
                var queue = new Queue<TNode>();
                queue.Enqueue(root);
                while (queue.Count > 0)
                {
                    TNode cur = queue.Dequeue();
                    foreach (TEdge e in _edges.Where(_nDict[cur].Contains))
                    {
                        TNode next = GetNodeByID(e.GetOposite(cur).ID);
                        if (depth.ContainsKey(next))
                            continue;
                        depth[next] = depth[cur] + 1;
                        parentEdge[next] = e;
                        treeEdges.Add(e);
                        queue.Enqueue(next);
                    }
                }
            }
            var cycles = new List<IEnumerable<TEdge>>();
            foreach (TEdge closing in _edges.Where(e => !treeEdges.Contains(e)))
            {
                TNode a = GetNodeByID(closing.From.ID), b = GetNodeByID(closing.To.ID);
                var pathA = new List<TEdge>();
                var pathB = new List<TEdge>();
                while (a != b)
                {
                    if (depth[a] >= depth[b])
                    {
                        TEdge e = parentEdge[a];
                        pathA.Add(e);
                        a = GetNodeByID(e.GetOposite(a).ID);
                    }
                    else
                    {
                        TEdge e = parentEdge[b];
                        pathB.Add(e);
                        b = GetNodeByID(e.GetOposite(b).ID);
                    }
                }
                pathB.Reverse();
                cycles.Add(pathA.Concat(pathB).Concat(new[] {closing}).ToList());
            }
            return cycles;
        }

        /// <summary>A copy of the graph holding copies (clones) of its nodes and edges.</summary>
        public virtual Graph<TObj, TNode, TEdge> Copy()
        {
            Graph<TObj, TNode, TEdge> g = NewInstance();
            foreach (TNode n in _nodes)
                g.AddNode((TNode) n.Clone());
            foreach (TEdge e in _edges)
                g.AddEdge(g.CreateEdge(g.GetNodeByID(e.From.ID), g.GetNodeByID(e.To.ID), e.Cost));
            return g;
        }

        /// <summary>The graph for DOT export: one node per graph node (keyed by ID), one edge per graph edge.</summary>
        public virtual DotGraph ToDotGraph(string name = "Graph")
        {
            var g = new DotGraph(name);
            foreach (TNode n in _nodes)
                g.AddNode(new DotNode(n.ToString()) {Key = n.ID});
            foreach (TEdge e in _edges)
                g.AddEdge(new DotEdge(new DotNode(e.From.ToString()) {Key = e.From.ID}, new DotNode(e.To.ToString()) {Key = e.To.ID},
                                      e.Description ?? e.Cost?.ToString(System.Globalization.CultureInfo.InvariantCulture), IsDirected));
            return g;
        }

        /// <summary>Whether the edges have a direction (for the DOT export).</summary>
        protected virtual bool IsDirected => true;

        protected virtual bool DoesNDictContainEdge(TEdge edge, TNode node) => _nDict[node].Contains(edge);

        protected virtual void RemoveFromNDict(TEdge edge, TNode node) => _nDict[node].Remove(edge);
    }

    /// <summary>
    /// A graph whose edges have no direction.
    /// </summary>
    public abstract class NonOrientedGraph<TObj, TNode, TEdge> : Graph<TObj, TNode, TEdge>
        where TNode : GraphNode<TObj>
        where TEdge : GraphNonOrientedEdge<TObj, TNode>
    {
        protected override bool IsDirected => false;

        /// <summary>Every edge touching <paramref name="node"/>.</summary>
        public override IEnumerable<TEdge> GetEdgesFrom(TNode node) => GetAllEdges(node);
    }

    /// <summary>
    /// A graph whose edges have a direction.
    /// </summary>
    public abstract class OrientedGraph<TObj, TNode, TEdge> : Graph<TObj, TNode, TEdge>
        where TNode : GraphNode<TObj>
        where TEdge : GraphOrientedEdge<TObj, TNode>
    {
    }

    /// <summary>
    /// An edge with a direction, from <see cref="GraphEdge{TObj,TNode}.From"/> to <see cref="GraphEdge{TObj,TNode}.To"/>.
    /// </summary>
    public abstract class GraphOrientedEdge<TObj, TNode> : GraphEdge<TObj, TNode>
        where TNode : GraphNode<TObj>
    {
        protected GraphOrientedEdge()
        {
        }

        protected GraphOrientedEdge(TNode from, TNode to, double? cost = null)
            : base(from, to, cost)
        {
        }
    }

    /// <summary>Compares objects by reference (edges of a graph with parallel edges are told apart this way).</summary>
    internal sealed class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();

        public new bool Equals(object a, object b) => ReferenceEquals(a, b);

        public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
    }
}
