/*
 * Inserts a polygon from its points. Its visibility shows edges and faces, replacing the
 * lines-only setting inherited from BaseFlatHandler.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class PolygonHandler : BaseFlatHandler
    {
        public PolygonHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var polygon = (PolygonGeometryBase)geometry;
            polygon.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertPolygon(polygon.Points.ToArray());
            return null;
        }

        /// <summary>
        /// Composes to "edges=on,faces=on".
        /// </summary>
        public override string Visibility => HoopsParamComposer.Compose(VisibilityHelper.Edges, VisibilityHelper.Faces);
    }
}
