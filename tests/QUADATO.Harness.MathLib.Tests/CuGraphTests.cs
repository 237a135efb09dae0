using System.Linq;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using Xunit;

namespace QUADATO.Harness.MathLib.Tests
{
    public class CuGraphTests
    {
        private class Part : IIDentifiable
        {
            public Part(string id) => ID = id;
            public string ID { get; }
        }

        private class Node : CuGraphNode
        {
            public Node(IIDentifiable o, string name) : base(o, name) { }
            protected override CuGraphNode CreateInstance(IIDentifiable o, string name) => new Node(o, name);
        }

        private class Edge : CuGraphEdge<Node>
        {
            public Edge(Node a, Node b, double? cost) : base(a, b, cost) { }
            protected override CuGraphEdge<Node> CreateInstance(Node from, Node to) => new Edge(from, to, null);
        }

        private class TestGraph : NonOrientedGraph<IIDentifiable, Node, Edge>
        {
            protected override Graph<IIDentifiable, Node, Edge> NewInstance() => new TestGraph();
            public override Node CreateNode(IIDentifiable data, string name = null) => new Node(data, name ?? data.ID);
            public override Edge CreateEdge(Node n1, Node n2, double? cost) => new Edge(n1, n2, cost);
        }

        [Fact]
        public void CableUnitGraphFindsCyclesShortestPathsAndComponents()
        {
            var g = new TestGraph();
            Node a = g.AddNodeByObject(new Part("a")), b = g.AddNodeByObject(new Part("b")), c = g.AddNodeByObject(new Part("c"));
            Node d = g.AddNodeByObject(new Part("d")), e = g.AddNodeByObject(new Part("e"));
            g.AddEdge(a, b, 1);
            g.AddEdge(b, c, 1);
            g.AddEdge(c, a, 5);   // closes the triangle a-b-c
            g.AddEdge(c, d, 2);
            g.AddEdge(d, c, 3);   // parallel to c-d: a two-edge cycle
            // e stands alone

            Assert.Equal(2, g.FindCycles().Count());
            Assert.Contains(g.FindCycles(), cycle => cycle.Count() == 2);

            var dist = g.Dijkstra(a);
            Assert.Equal(2.0, dist[c].Second);      // a-b-c beats the direct edge of cost 5
            Assert.Same(b, dist[c].First);
            Assert.Equal(4.0, dist[d].Second);      // the cheaper of the parallel edges
            Assert.False(dist.ContainsKey(e));

            Assert.Equal(new[] {"a", "b", "c"}, g.AStarAlgorithm(a, c, (x, y) => 0).SelectMany(ed => new[] {ed.From.ID, ed.To.ID}).Distinct());
            Assert.Equal(new[] {4, 1}, g.GetConnectedComponents(false).Select(cc => cc.NodeCount));
        }
    }
}
