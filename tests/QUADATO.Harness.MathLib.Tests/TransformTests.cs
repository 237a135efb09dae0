using System;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Utils;
using Xunit;

namespace QUADATO.Harness.MathLib.Tests
{
    public class TransformTests
    {
        [Fact]
        public void ComposedRotationAndTranslationMapsPointAndInverseMapsItBack()
        {
            // a quarter turn about Z, then a move by (10, 0, 5)
            Matrix4 m = Matrix4.FromTranslation(new Vector3(10, 0, 5)) * Matrix4.FromRotation((float) Math.PI / 2, Vector3.UnitZ);
            var p = new Point3(1, 2, 3);

            Point3 moved = m * p;
            Assert.True(moved.EqualsWithEps(new Point3(8, 1, 8), 1e-4f), moved.ToString());

            Point3 back = m.Inverse() * moved;
            Assert.True(back.EqualsWithEps(p, 1e-4f), back.ToString());
        }

        [Fact]
        public void EulerRotationReadsBackFromTheMatrix()
        {
            var euler = new Vector3(0.3f, -0.5f, 1.2f);
            Matrix4 m = Matrix4.FromTranslation(new Vector3(1, 2, 3)) * Matrix4.FromRotation(euler);

            Assert.True(m.Rotation.EqualsWithEps(euler, 1e-4f), m.Rotation.ToString());
            Assert.True(m.Translation.EqualsWithEps(new Vector3(1, 2, 3)), m.Translation.ToString());
        }

        [Fact]
        public void SingularMatrixHasNoInverse()
        {
            Assert.False(Matrix4.FromScale(new Vector3(1, 0, 1)).Inverse().IsValid());
        }

        [Fact]
        public void RayMeetsPlaneOnlyInFrontOfItsOrigin()
        {
            var plane = new Plane(new Point3(0, 0, 2), Vector3.UnitZ);
            var ray = new Ray(new Point3(1, 1, 0), new Vector3(1, 0, 1));

            Assert.True(plane.Intersect(ray, out Point3 hit));
            Assert.True(hit.EqualsWithEps(new Point3(3, 1, 2)), hit.ToString());
            Assert.True(Math3D.IntersectRayAndPlane(ray, plane).EqualsWithEps(hit));

            var away = new Ray(new Point3(1, 1, 0), new Vector3(0, 0, -1));
            Assert.False(plane.Intersect(away, out _));
            Assert.False(Math3D.IntersectRayAndPlane(away, plane, false).IsValid());
            Assert.False(Math3D.IntersectRayAndPlane(new Ray(Point3.Zero, Vector3.UnitX), plane).IsValid());
        }

        [Fact]
        public void BoxUnionHoldsBothBoxesAndInvalidBoxAddsNothing()
        {
            var a = new Box(new Point3(0, 0, 0), new Point3(1, 1, 1));
            var b = new Box(new Point3(2, -1, 0), new Point3(3, 0, 4));

            Box u = Box.Union(a, b);

            Assert.Equal(new Point3(0, -1, 0), u.Min);
            Assert.Equal(new Point3(3, 1, 4), u.Max);
            Assert.True(u.Contains(a) && u.Contains(b));
            Assert.True(u.Contains(new Point3(1.5f, 0.5f, 2)));
            Assert.False(a.Contains(new Point3(1.5f, 0.5f, 0.5f)));
            Assert.Equal(a, Box.Union(Box.Invalid, a));
        }

        /// <summary>025's nailboard tests a symbol's box against the corners of a pin note (Box.Intersects(corners)).</summary>
        [Fact]
        public void BoxMeetsAPolygonByCornerEdgeOrEnclosure()
        {
            var box = new Geometries.Box(new Point3(0, 0, 0), new Point3(10, 10, 0));

            Assert.True(box.Intersects(new[] { new Point3(-5, 5, 0), new Point3(15, 5, 0), new Point3(5, 20, 0) }));
            Assert.True(box.Intersects(new[] { new Point3(-50, -50, 0), new Point3(50, -50, 0), new Point3(0, 50, 0) }));
            Assert.False(box.Intersects(new[] { new Point3(20, 20, 0), new Point3(30, 20, 0), new Point3(25, 30, 0) }));
        }
    }
}
