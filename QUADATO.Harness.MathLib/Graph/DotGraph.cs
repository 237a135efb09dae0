using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QUADATO.Harness.MathLib.Graph.Converters.DOT
{
    /// <summary>
    /// A graph written as Graphviz DOT text (<see cref="ToDotString"/>), used to look at relation graphs while debugging.
    /// </summary>
    public class DotGraph
    {
        private readonly Dictionary<string, DotNode> _byKey = new Dictionary<string, DotNode>();

        public DotGraph(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public List<DotNode> Nodes { get; } = new List<DotNode>();

        public List<DotEdge> Edges { get; } = new List<DotEdge>();

        /// <summary>
        /// Adds a node and returns the node of the graph that stands for it: a node whose <see cref="DotNode.Key"/>
        /// is already in the graph is not added again, the earlier one is returned.
        /// </summary>
        public DotNode AddNode(DotNode node)
        {
            if (_byKey.TryGetValue(node.Key, out DotNode existing))
                return existing;
            _byKey.Add(node.Key, node);
            Nodes.Add(node);
            return node;
        }

        /// <summary>Adds an edge; its end nodes are added too when missing.</summary>
        public void AddEdge(DotEdge edge)
        {
            edge.From = AddNode(edge.From);
            edge.To = AddNode(edge.To);
            Edges.Add(edge);
        }

        public bool ContainsEdge(DotEdge edge) => Edges.Contains(edge);

        public void Clear()
        {
            Nodes.Clear();
            Edges.Clear();
            _byKey.Clear();
        }

        /// <summary>The graph as DOT text: a digraph when any edge is directed, else a graph.</summary>
        public string ToDotString()
        {
            bool directed = Edges.Any(e => e.Directed);
            var sb = new StringBuilder();
            sb.Append(directed ? "digraph " : "graph ").Append(Quote(Name)).Append(" {\n");
            var ids = new Dictionary<DotNode, string>();
            foreach (DotNode n in Nodes)
            {
                string id = "n" + ids.Count.ToString(CultureInfo.InvariantCulture);
                ids[n] = id;
                sb.Append("  ").Append(id).Append(" [").Append(n.GetAttributes()).Append("];\n");
            }
            foreach (DotEdge e in Edges)
            {
                sb.Append("  ").Append(ids[e.From]).Append(directed ? " -> " : " -- ").Append(ids[e.To]);
                if (!e.Directed && directed)
                    sb.Append(" [dir=none");
                else
                    sb.Append(" [");
                if (!string.IsNullOrEmpty(e.Label))
                    sb.Append(sb[sb.Length - 1] == '[' ? "" : ", ").Append("label=").Append(Quote(e.Label));
                if (sb[sb.Length - 1] == '[')
                    sb.Length -= 2;
                else
                    sb.Append(']');
                sb.Append(";\n");
            }
            sb.Append("}\n");
            return sb.ToString();
        }

        public override string ToString() => ToDotString();

        /// <summary>The text as a quoted DOT string; quotes the caller already escaped (EscapeQuotation) stay escaped once.</summary>
        internal static string Quote(string s)
        {
            return "\"" + (s ?? "").Replace("\\\"", "\"").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\"";
        }
    }

    /// <summary>A node of a <see cref="DotGraph"/>; nodes with the same <see cref="Key"/> are one node.</summary>
    public class DotNode
    {
        private string _key;

        public DotNode(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>Identity of the node in its graph; the name when not set.</summary>
        public string Key
        {
            get => _key ?? Name;
            set => _key = value;
        }

        /// <summary>Fill color; <see cref="System.Drawing.Color.Empty"/> for none.</summary>
        public Color Color { get; set; } = Color.Empty;

        /// <summary>Height in inches; 0 leaves the Graphviz default.</summary>
        public float DisplayHeight { get; set; }

        /// <summary>Width in inches; 0 leaves the Graphviz default.</summary>
        public float DisplayWidth { get; set; }

        internal string GetAttributes()
        {
            var attrs = new List<string> {"label=" + DotGraph.Quote(Name)};
            if (!Color.IsEmpty)
                attrs.Add(string.Format("style=filled, fillcolor=\"#{0:X2}{1:X2}{2:X2}\"", Color.R, Color.G, Color.B));
            if (DisplayWidth > 0)
                attrs.Add("width=" + DisplayWidth.ToString("0.###", CultureInfo.InvariantCulture));
            if (DisplayHeight > 0)
                attrs.Add("height=" + DisplayHeight.ToString("0.###", CultureInfo.InvariantCulture));
            return string.Join(", ", attrs);
        }

        public override string ToString() => Name;
    }

    /// <summary>An edge of a <see cref="DotGraph"/>, directed (an arrow) or not, with an optional label.</summary>
    public class DotEdge : IEquatable<DotEdge>
    {
        public DotEdge(DotNode from, DotNode to, string label = null, bool directed = false)
        {
            From = from;
            To = to;
            Label = label;
            Directed = directed;
        }

        public DotNode From { get; set; }
        public DotNode To { get; set; }
        public string Label { get; set; }
        public bool Directed { get; set; }

        /// <summary>Same end keys (either way round when undirected) and the same label.</summary>
        public bool Equals(DotEdge other)
        {
            if (ReferenceEquals(other, null) || Directed != other.Directed || Label != other.Label)
                return false;
            if (From.Key == other.From.Key && To.Key == other.To.Key)
                return true;
            return !Directed && From.Key == other.To.Key && To.Key == other.From.Key;
        }

        public override bool Equals(object obj) => obj is DotEdge e && Equals(e);

        public override int GetHashCode()
        {
            int a = From.Key.GetHashCode(), b = To.Key.GetHashCode();
            return Directed ? a * 397 ^ b : a ^ b;
        }
    }
}
