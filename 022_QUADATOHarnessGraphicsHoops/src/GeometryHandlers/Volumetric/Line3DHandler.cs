/*
 * Inserts one straight line between a 3D line geometry's start and end points and stores the
 * returned id on the geometry. Create returns no transform matrix. The handler's visibility turns
 * lines on, and its rendering options, built through the parameter composer, switch off frame
 * buffer effects for the line.
 */
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    [System.Obsolete]
    internal class Line3DHandler : BaseNoUpdateHandler
    {
        public Line3DHandler() : base(false, false) { }

        /// <summary>One straight segment from Start to End.</summary>
        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var g = (Line3DGeometry)geometry;
            g.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertLine(g.Start, g.End);
            return null;
        }
        public override string Visibility => "lines=on";
        public override string RenderingOptions => HoopsParamComposer.Compose("no frame buffer effects");
    }
}
