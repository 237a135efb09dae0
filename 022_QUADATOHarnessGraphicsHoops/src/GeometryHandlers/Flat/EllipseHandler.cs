/*
 * Inserts an ellipse as an elliptical arc. The arc is defined by the origin and two points found
 * by adding the minor and major offsets to it. No transform is returned, and an update rebuilds
 * the arc.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class EllipseHandler : BaseFlatHandler
    {
        public EllipseHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d,Geometrics.SceneNode node, Geometry1 geometry)
        {
            var ell = (EllipseFlatGeometry)geometry;
            // The offsets are relative to Origin, and the minor point is passed before the major
            // one.
            ell.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertEllipticalArc(
                ell.Origin, ell.Origin + ell.MinorOffset, ell.Origin + ell.MajorOffset, 0, 1);
            return null;
        }

    }
}
