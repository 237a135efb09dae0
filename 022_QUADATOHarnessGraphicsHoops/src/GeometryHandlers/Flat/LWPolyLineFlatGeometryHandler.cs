/*
 * Inserts a lightweight polyline. It passes the geometry's ID as a string, the nested point lists
 * as arrays of Point3 arrays, and AvList as an array. No transform is returned, and an update
 * deletes the primitive and inserts it again.
 */
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class LWPolyLineFlatGeometryHandler : BaseFlatHandler
    {
        public LWPolyLineFlatGeometryHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var g = (LWPolyLineFlatGeometry) geometry;
            // Each inner point list becomes its own Point3 array, in the same order as in
            // PointsListList.
            g.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertLWPolyline(
                GuidUtils.GUIDtoString(g.ID),
                g.PointsListList.ToPoint3ArrayArray(),
                g.AvList.ToArray());
            return null;
        }
    }
}
