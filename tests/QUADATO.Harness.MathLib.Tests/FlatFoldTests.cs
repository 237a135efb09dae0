using System;
using System.Linq;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Utils;
using Xunit;

namespace QUADATO.Harness.MathLib.Tests
{
    public class FlatFoldTests
    {
        [Fact]
        public void SingleFoldTurnsTheFaceOverAndTheUserPicksItsSide()
        {
            // a flat cable on the board going along X folded to go along Y
            FlatUtils.ComputeOrientations(FoldType.Folded, Vector3.UnitX, Vector3.UnitY, out Vector3Pair orIn, out Vector3Pair orOut);
            Assert.True(orIn.Normal.EqualsWithEps(Vector3.UnitZ), orIn.ToString());
            Assert.True(orOut.Normal.EqualsWithEps(Vector3.NegativeUnitZ), orOut.ToString());

            // the crease halves the turn; in the middle of the fold the cable rises over its face when folded up
            Interpolator.ComputeKvector(orIn, orOut, true, out Vector3Pair up);
            Interpolator.ComputeKvector(orIn, orOut, false, out Vector3Pair down);
            Assert.True(up.Direction.Z > 0.5f, up.ToString());
            Assert.True(down.Direction.Z < -0.5f, down.ToString());
            Assert.True(FlatUtils.GetBendAxis(orIn, orOut).EqualsWithEps(new Vector3(1, 1, 0).Normalized(), 1e-4f));
        }

        [Fact]
        public void FoldSideFollowsTheOutgoingCable()
        {
            var flat = new Vector3Pair(Vector3.UnitX, Vector3.UnitZ);
            // the cable turns upwards about its width axis, and downwards
            Assert.True(FlatUtils.GetFoldUpFromOrientations(flat, new Vector3Pair(Vector3.UnitZ, Vector3.NegativeUnitX)));
            Assert.False(FlatUtils.GetFoldUpFromOrientations(flat, new Vector3Pair(Vector3.NegativeUnitZ, Vector3.UnitX)));
        }

        [Fact]
        public void OrientationCarriedToTheNextPointDoesNotTwist()
        {
            var prevOut = new Vector3Pair(Vector3.UnitX, Vector3.UnitZ);
            Vector3Pair next = FlatUtils.ComputeOrientation(Point3.Zero, prevOut, new Point3(0, 10, 0));
            Assert.True(next.Direction.EqualsWithEps(Vector3.UnitY), next.ToString());
            Assert.True(next.Normal.EqualsWithEps(Vector3.UnitZ), next.ToString());
        }

        [Fact]
        public void PolylineIsCutAtTheDistanceAlongIt()
        {
            IPoint3[] pts = {new Point3(0, 0, 0), new Point3(1, 0, 0), new Point3(1, 2, 0), new Point3(5, 2, 0)};
            Point3[] cut = pts.GetPointsByDistance(2f).Select(p => p.Coordinates).ToArray();
            Assert.Equal(3, cut.Length);
            Assert.True(cut[2].EqualsWithEps(new Point3(1, 1, 0)), cut[2].ToString());
            Assert.Equal(4, pts.GetPointsByDistance(100f).Count());
        }

        [Fact]
        public void QuadrantIsTheOppositeDirections()
        {
            Assert.Equal(3, AngleUtils.QuadrantReverse(0.1f));
            Assert.Equal(1, AngleUtils.QuadrantReverse((float) Math.PI + 0.1f));
            Assert.Equal(4, AngleUtils.QuadrantReverse((float) Math.PI / 2 + 0.1f));
        }
    }
}
