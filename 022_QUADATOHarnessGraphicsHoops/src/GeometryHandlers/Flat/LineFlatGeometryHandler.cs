/*
 * Inserts a single line segment from Start to End and returns no transform; an update recreates
 * it.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class LineFlatGeometryHandler : BaseFlatHandler
    {
        public LineFlatGeometryHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var g = (LineFlatGeometry)geometry;
            // The id returned by InsertLine becomes InternalId, which the inherited Delete uses
            // later.
            g.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertLine(g.Start, g.End);
            return null;
        }
    }
}
