/*
 * Inserts a linear measurement between the geometry's start and end points. It is labelled with
 * the geometry's text and tagged with its ID converted to a string, and faces, lines and text are
 * made visible for its parts.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class MeasureLinearHandler : BaseNoUpdateHandler
	{
		public MeasureLinearHandler() : base(false, false) {}

		public override string Visibility => HoopsParamComposer.Compose("faces=on", "lines=on", "text=on");

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
        {
            var measurement = (MeasureLinearGeometry)geometry;
            var startPt = measurement.StartPoint;
            var endPt = measurement.EndPoint;

            // Coincident endpoints insert nothing and leave the geometry's id unchanged.
            if (!Math3D.PointEqual(startPt, endPt))
            {
                // The fixed 0.5f value and the hoops3d instance are handed straight to the insert
                // call.
                geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertMeasure(measurement.Text, startPt, endPt, 0.5f, hoops3d, measurement.ID.GUIDtoString());
            }

            return null;
        }
    }
}
