using System.Drawing;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using Xunit;

namespace QUADATO.Harness.MathLib.Tests
{
    public class DotGraphTests
    {
        [Fact]
        public void SmallGraphExportsAsDotText()
        {
            var g = new DotGraph("Relations");
            DotNode a = g.AddNode(new DotNode("Pin \"A\"") {Color = Color.Red});
            DotNode b = g.AddNode(new DotNode("Wire") {DisplayWidth = 1.5f});
            // a second node with the same key is the same node
            Assert.Same(a, g.AddNode(new DotNode("Pin \"A\"")));
            g.AddEdge(new DotEdge(a, b, "connects", true));

            Assert.True(g.ContainsEdge(new DotEdge(new DotNode("Pin \"A\""), new DotNode("Wire"), "connects", true)));
            Assert.Equal("digraph \"Relations\" {\n" +
                         "  n0 [label=\"Pin \\\"A\\\"\", style=filled, fillcolor=\"#FF0000\"];\n" +
                         "  n1 [label=\"Wire\", width=1.5];\n" +
                         "  n0 -> n1 [label=\"connects\"];\n" +
                         "}\n", g.ToDotString());
        }
    }
}
