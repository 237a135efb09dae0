using System;
using System.Linq;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using Xunit;

namespace QUADATO.Harness.MathLib.Tests
{
    public class FlatPathTests
    {
        [Fact]
        public void FlatPathLaidOntoTheBoardKeepsItsSegmentLengths()
        {
            // a flat cable path lying in a tilted plane: normal (0, -1, 1)
            var normal = new Vector3(0, -1, 1).Normalized();
            var orientation = new Vector3Pair(Vector3.UnitX, normal);
            var points = new[]
            {
                new FlatControlPoint(FoldType.None, new Point3(0, 0, 0), orientation, 20, 1),
                new FlatControlPoint(FoldType.Bend, new Point3(30, 10, 10), orientation, 20, 1),
                new FlatControlPoint(FoldType.None, new Point3(45, 30, 30), orientation, 20, 1)
            };

            // turn the cable's plane onto the board (XY) and move its start to the board origin
            Matrix4 toBoard = Matrix4.FromRotation(normal, Vector3.UnitZ) * Matrix4.FromTranslation(-points[0].PathPoint.ToVector3());
            FlatPoint[] board = points.SelectMany(p => p.Interpolated).Select(fp => toBoard * fp).ToArray();

            Assert.Equal(3, board.Length);
            for (int i = 1; i < board.Length; i++)
            {
                float before = points[i - 1].PathPoint.DistanceTo(points[i].PathPoint);
                float after = board[i - 1].Center.DistanceTo(board[i].Center);
                Assert.True(Math.Abs(before - after) < 1e-3f, $"segment {i}: {before} became {after}");
            }
            Assert.All(board, fp => Assert.True(Math.Abs(fp.Center.Z) < 1e-3f, fp.Center.ToString()));
            Assert.All(board, fp => Assert.True(fp.Orientation.Normal.EqualsWithEps(Vector3.UnitZ, 1e-4f)));
            Assert.Equal(20, board[1].Width);
        }
    }
}
