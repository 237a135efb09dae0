/*
 * Inserts a single marker at the geometry's origin. It derives straight from BaseNoUpdateHandler,
 * not BaseFlatHandler, so its RenderingOptions stay null. Quality and style changes are not
 * reflected.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class MarkerFlatGeometryHandler : BaseNoUpdateHandler
    {
        public MarkerFlatGeometryHandler() : base(false, false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var marker = (MarkerFlatGeometry)geometry;
            marker.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertMarker(marker.Origin);
            return null;
        }

        /// <summary>
        /// The same literal as VisibilityHelper.Marker; markers are the only thing made visible for
        /// this geometry.
        /// </summary>
        public override string Visibility => "markers=on";
    }
}
