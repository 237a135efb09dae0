/*
 * Create reads nothing from the geometry except to store the new id on it, so every marker
 * geometry yields an identical marker at Point3.Zero. Visibility turns marker display on for these
 * entities.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class MarkerHandler : BaseNoUpdateHandler
    {
        public MarkerHandler() : base(false, false) { }

        /// <summary>A marker at the node's origin (the node's transform places it).</summary>
        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertMarker(Point3.Zero);
            return null;
        }

        public override string Visibility => "markers=on";
    }
}
