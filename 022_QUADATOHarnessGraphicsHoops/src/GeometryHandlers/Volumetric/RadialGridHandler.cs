/*
 * Inserts a radial grid defined by a centre at the origin and two points one circle distance away,
 * at angle 0 and at the first wedge angle.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using RadialGridGeometry = QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric.RadialGridGeometry;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class RadialGridHandler : GridBaseHandler
    {
        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var grd = (RadialGridGeometry)geometry;

            var circleCount = grd.CircleCount;
            var wedgeCount = grd.WedgeCount;
            var circleDistance = grd.CircleDistance;

            // Zero wedges would make the division below meaningless, so it is skipped together
            // with a non-positive distance; circleCount is passed on unchecked.
            if (circleDistance > 0 && wedgeCount > 0)
            {
                // middle, angle on zero position line, angle on first wedge line
                var wedgeAngle = MathLib.Utils.MathUtils.TwoPI / wedgeCount;
                var cd = circleDistance;
                var c = Point3.Zero;
                var p1 = c + new Point3(cd, 0.0f, 0.0f);
                var p2 = c + Point3.FromPolarCoordinates(cd, wedgeAngle);

                grd.InternalId = Singleton<GeometryHandlerFactory>.Instance.GeometryHandlerImpl.InsertRadialGrid(c, p1, p2, circleCount, wedgeCount);
            }


            // Null means no extra transform; when the checks fail, InternalId stays unset.
            return null;
        }
    }
}
