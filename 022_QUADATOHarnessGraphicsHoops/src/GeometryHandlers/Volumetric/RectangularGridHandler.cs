/*
 * Inserts a rectangular grid spanning the window width along x and the window height along y from
 * the origin, with the given horizontal and vertical counts.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using RectangularGridGeometry = QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric.RectangularGridGeometry;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class RectangularGridHandler : GridBaseHandler
    {
        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var grd = (RectangularGridGeometry)geometry;

            var width = grd.WindowWidth;
            var height = grd.WindowHeight;

            var horizonalCount = grd.HorizontalCount;
            var verticalCount = grd.VerticalCount;

            // Both sizes must be positive or nothing is inserted and InternalId is left unset; the
            // counts are not checked.
            if (height > 0 && width > 0)
            {
                var c = Point3.Zero;
                var p1 = c + new Point3(width, 0.0f, 0.0f);
                var p2 = c + new Point3(0.0f, height, 0.0f);
                // For example, width 10 and height 5 give p1 at (10,0,0) and p2 at (0,5,0), the
                // two edges of the grid from the origin corner.
                grd.InternalId = Singleton<GeometryHandlerFactory>.Instance.GeometryHandlerImpl.InsertRectangularGrid(c, p1, p2, horizonalCount, verticalCount);
            }

            return null;
        }
    }
}
