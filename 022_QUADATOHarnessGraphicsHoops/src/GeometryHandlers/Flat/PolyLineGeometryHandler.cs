/*
 * Inserts an open polyline through the geometry's points in order and returns no transform.
 */
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class PolyLineGeometryHandler : BaseFlatHandler
    {
        public PolyLineGeometryHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var polyline = (PolylineFlatGeometry) geometry;
            // Points are copied to an array in list order before the insert.
            polyline.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertPolyline(polyline.Points.ToArray());
            return null;
        }
    }
}
