using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Graphics.Geometrics;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class SceneNodeTreeTests
    {
        [Fact]
        public void NodesPutStraightIntoSubNodesAreHungBelowTheirNewParent()
        {
            var temp = new SceneNode("temp", null);
            var a = new SceneNode("a", null);
            var b = new SceneNode("b", null);
            temp.Add(a);
            temp.Add(b);
            var root = new SceneNode("root", null);
            root.ClearChanges();

            // As 025 moves a temporary root's children into a designer's tree.
            temp.SubNodes.ForEach(n => root.SubNodes.Add(n));

            Assert.All(new[] { a, b }, n => Assert.Same(root, n.Parent));
            Assert.True(root.IsSubnodesChanged);
            Assert.True(a.IsMoved);

            root.SubNodes.Clear();
            Assert.Null(a.Parent);
            Assert.Equal(new[] { a, b }, root.DeletedNodes.OrderBy(n => n.Name));
        }
    }
}
