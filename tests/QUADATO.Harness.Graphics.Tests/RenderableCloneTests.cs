using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class RenderableCloneTests
    {
        [Fact]
        public void CloneCopiesNodeAndChildrenOnce()
        {
            var border = new R2DUnitGroup(Point3.Zero, new Point3(1f, 1f, 0f), false);
            border.Add(new R2DControlPoint(new Point3(0.5f, 0.5f, 0f), 0.1f, false));

            var copy = (R2DUnitGroup)border.Clone();
            border.SetBoundingBox(new Box(Point3.Zero, new Point3(2f, 2f, 0f)));

            Assert.NotEqual(border.ID, copy.ID);
            Assert.Single(copy.Children);
            Assert.Single(copy.Node.SubNodes);
            Assert.NotSame(border.Children.Single(), copy.Children.Single());
            Assert.Equal(1f, copy.Node.Geometries.OfType<Line3DGeometry>().Max(l => l.End.X));
        }
    }
}
