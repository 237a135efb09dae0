using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Styling;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class PathPointTests
    {
        [Fact]
        public void PointAtADistanceLiesWherePointDistanceMeasures()
        {
            var pc = new R3DPolycylinderInterpolated(1f, null);
            pc.AddControlPoint(new Point3(0, 0, 0), -1f, true);
            pc.AddControlPoint(new Point3(10, 0, 0), 2f, false);
            pc.AddControlPoint(new Point3(10, 10, 0), -1f, true);

            Assert.True(pc.GetInterpolatedPt(0, 4.0).DistanceTo(new Point3(4, 0, 0)) < 1e-4f);
            // Along the rounded bend to control point 1 lands on the point that stands for it.
            Assert.True(pc.GetInterpolatedPt(0, pc.GetPointDistance(0, 1)).DistanceTo(pc.GetInterpolatedPt(1)) < 1e-3f);
            Assert.True(pc.GetInterpolatedPt(1, 100.0).DistanceTo(new Point3(10, 10, 0)) < 1e-4f);
        }

        [Fact]
        public void OnlyRoundedControlPointsRoundTheirBend()
        {
            var geom = new PolycylinderGeometryInterpolated(0.5f);
            geom.ControlPoints = new List<PolycylinderPoint>
            {
                new PolycylinderControlPoint(new Point3(0, 0, 0), true, 0f),
                new PolycylinderControlPoint(new Point3(10, 0, 0), false, 2f),
                new PolycylinderControlPoint(new Point3(10, 10, 0), true, 0f)
            };
            Assert.Equal(20f, geom.Length, 4);
            Assert.Equal(-1f, geom.ControlPoints[1].BendRadius);

            var pts = geom.ControlPoints;
            pts[1] = new PolycylinderControlPoint(pts[1].Position, true, 2f);
            geom.ControlPoints = pts;
            Assert.True(geom.Length < 19.5f);
        }

        [Fact]
        public void SplitPointKnowsTheBranchArrivingAtItNotTheOnesLeaving()
        {
            var path = new R3DFlatPath(FlexColor.White, FlexColor.Red, null);
            var o = new Vector3Pair(Vector3.UnitX, Vector3.UnitZ);
            var a = new BranchInfo("A", 0, 2, 4);
            path.AddControlPoint(a, new Point3(0, 0, 0), FoldType.None, o, o, 4f, 1f, null);
            path.AddControlPoint(a, new Point3(10, 0, 0), FoldType.Split, o, o, 4f, 1f, null);
            var split = path.GetPoint("A", 1);

            path.AddControlPoint(new BranchInfo("B", 0, 2, 2), new Point3(10, 10, 0), FoldType.None, o, o, 2f, 1f, split);
            path.AddControlPoint(new BranchInfo("C", 0, 2, 2), new Point3(10, -10, 0), FoldType.None, o, o, 2f, 1f, split);

            Assert.Equal(new[] { "A" }, split.SplitInfo.InBranches.Select(t => t.Item2));
            Assert.Equal(4f, split.SplitInfo.InBranches[0].Item1.Width);
            Assert.Same(split, path.GetBranchPoints("C").First());
        }
    }
}
