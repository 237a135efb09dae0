using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class CollisionAndVisitTests
    {
        private static Point3List Line(params float[] xs) => new Point3List(xs.Select(x => new Point3(x, 0f, 0f)).ToList());

        [Fact]
        public void TouchingIntersectionPolylinesMergeIntoOneCollision()
        {
            // a-b touch at x=1, b-c at x=2 (so a and c join through b); d stands apart.
            var a = Line(0f, 1f);
            var b = Line(1f, 2f);
            var d = Line(5f, 6f);
            var c = Line(2f, 3f);

            var groups = R3DCollisionHighlight.MergeIntersectionPolylines(new[] { a, b, d, c }).ToList();

            Assert.Equal(2, groups.Count);
            Assert.Equal(new[] { a, b, c }, groups[0]);
            Assert.Equal(new[] { d }, groups[1]);
        }

        [Fact]
        public void ForEachExVisitsChildrenOnlyWhereTheActionReturnsTrue()
        {
            var root = new R3DGroup();
            var kept = new R3DGroup();
            var keptChild = new R3DGroup();
            var other = new R3DGroup();
            var otherChild = new R3DGroup();
            root.Add(kept);
            kept.Add(keptChild);
            root.Add(other);
            other.Add(otherChild);

            var visited = new List<IRenderable>();
            root.ForEach_Ex(r =>
            {
                visited.Add(r);
                return r != kept;
            });

            Assert.Equal(new IRenderable[] { kept, other, otherChild }, visited);
        }

        [Fact]
        public void WireSkipsSegmentsNotPlacedYet()
        {
            var wire = new R2DWire(null, 1f, null, default(MathLib.Styling.LPattern), MathLib.Styling.FlexColor.Black, false);
            wire.UpdateSegments(new List<WSegmentInfo>
            {
                new WSegmentInfo(true, Point3.Zero, new Point3(3f, 0f, 0f), 3f, 1f),
                null
            });
            wire.SetSegmentVisibility(1, false);

            Assert.Equal(3f, wire.Length);
            Assert.Single(wire.Node.Geometries);
        }
    }
}
