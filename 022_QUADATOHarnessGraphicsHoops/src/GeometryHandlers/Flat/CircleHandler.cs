using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    /// <summary>
    /// Draws a full circle as an elliptical arc with two equal semi-axes.
    /// </summary>
    internal class CircleHandler : BaseFlatHandler
    {
        public CircleHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var c = (CircleFlatGeometry) geometry;
            // The axes are scaled by Radius, so the normal must be unit length or the circle would
            // come out the wrong size.
            var normal = c.Normal.ToNormalized();
            // Builds an in-plane unit vector by crossing the normal with a coordinate axis that is not
            // close to parallel to it. For normal (0,0,1) this gives (0,1,0).
            var axis = System.Math.Abs(normal.X) < 0.9 ? Vector3.UnitX : Vector3.UnitY;
            var n2 = normal.CrossProduct(axis).ToNormalized();
            // Crossing n2 with the normal gives the second in-plane axis. For normal (0,0,1) and
            // n2 (0,1,0), n3 is (1,0,0).
            var n3 = n2.CrossProduct(normal);
            c.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertEllipticalArc(
                c.Origin, c.Origin + n2 * c.Radius, c.Origin + n3 * c.Radius, 0, 1);
            return null;
        }
    }
}
