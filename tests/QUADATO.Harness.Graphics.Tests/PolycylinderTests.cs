using System;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class PolycylinderTests
    {
        private static R3DPolycylinderBendChecking Corner(float bendRadius)
        {
            var pc = new R3DPolycylinderBendChecking(1f, null);
            pc.AddControlPoint(new Point3(0, 0, 0), -1f, true);
            pc.AddControlPoint(new Point3(10, 0, 0), bendRadius, false);
            pc.AddControlPoint(new Point3(10, 10, 0), -1f, true);
            return pc;
        }

        [Fact]
        public void LengthAndPointDistanceFollowTheRoundedCentreLine()
        {
            var pc = Corner(2f);
            // Two straight runs of 8 and a quarter arc of radius 2 (drawn by chords, so a bit shorter).
            Assert.InRange(pc.Length, 16f + (float)Math.PI - 0.05f, 16f + (float)Math.PI + 0.001f);
            // The bend's control point stands at the middle of its arc.
            Assert.InRange(pc.GetPointDistance(0, 1), 8f + (float)Math.PI / 2 - 0.03f, 8f + (float)Math.PI / 2 + 0.001f);
            Assert.Equal(pc.Length, pc.GetPointDistance(0, 1) + pc.GetPointDistance(1, 2), 3);
            Assert.Equal(pc.Length, pc.GetPointDistance(2, 0), 3);

            pc.SetRadiusAtPoint(1, -1f);
            Assert.Equal(20f, pc.Length, 4);
            Assert.Equal(10f, pc.GetPointDistance(1, 2), 4);
        }

        [Fact]
        public void BendTighterThanTheMinimumOfTheBundleIsFound()
        {
            var pc = Corner(2f);
            pc.MinBendRadiusRequired = 3f;   // 3 x radius 1
            Assert.False(pc.CheckCPLines());
            Assert.Equal(new[] { 1 }, pc.TightBends);

            pc.SetRadiusAtPoint(1, 4f);
            Assert.True(pc.CheckCPLines());
            Assert.Empty(pc.TightBends);
        }
    }
}
