using System;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using Xunit;

namespace QUADATO.Harness.Graphics.Tests
{
    public class MetaGeometryTests
    {
        [Fact]
        public void ArcMeasuresToItsCurveWithinItsAnglesAndToItsNearestEndOutside()
        {
            // A quarter arc of radius 1 about Z, placed 10 along X; its points run from (0,1) to (-1,0).
            var arc = new MetaArc(Point3.Zero, Vector3.UnitZ, 1f, 0f, (float)(Math.PI / 2));
            var place = Matrix4.FromTranslation(new Vector3(10f, 0f, 0f));
            float h = (float)Math.Sqrt(2);

            // Straight out from the middle of the arc, 1 beyond it.
            Assert.Equal(1f, arc.GetDistanceFrom(place, new Point3(10f - h, h, 0f)), 3);
            // Below the centre, outside the arc's angles: measured to the nearer end (-1,0).
            Assert.Equal((float)Math.Sqrt(1.25), arc.GetDistanceFrom(place, new Point3(10f, -0.5f, 0f)), 3);
        }
    }
}
