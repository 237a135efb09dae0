/*
 * Turns a polycylinder geometry into a graphics polycylinder. The view's quality picks a break
 * angle, the geometry's points are interpolated with that angle, and the resulting points and
 * radius are inserted on Create or edited in place on Update. Update deletes the entity when
 * interpolation leaves fewer than two points or a negative radius. A quality change marks every
 * point dirty before the base handling runs.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Compatibility.Before_HpD_23;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using PolycylinderInterpolation = QUADATO.Harness.Core.Compatibility.Before_HpD_23.PolycylinderInterpolation; // Graphics holds a float-quality one too; the view's Quality is the Core enum

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
	internal class PolycylinderHandler : BaseHandler
	{
		public PolycylinderHandler() : base(true, false) { }

		public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
		{
			var pc = (PolycylinderGeometryBase)geometry;

			var angle = PolycylinderInterpolation.GetBreakAngle(ctr.Quality);
			PolycylinderGeometryBase.InterpolatePolycylinder(pc, angle);

			// At least two points and a non-negative radius are needed; otherwise Create inserts
			// nothing and leaves the id untouched.
			if (pc.PolycylinderPoints != null && pc.PolycylinderPoints.Length > 1 && pc.Radius >= 0)
			{
				geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertPolycylinder(pc.PolycylinderPoints, pc.Radius);
			}
			return null;
		}

		public override Matrix4? Update(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
        {
			var pc = (PolycylinderGeometryBase)geometry;

			var angle = PolycylinderInterpolation.GetBreakAngle(ctr.Quality);
			PolycylinderGeometryBase.InterpolatePolycylinder(pc, angle);

			if (pc.PolycylinderPoints != null && pc.PolycylinderPoints.Length > 1 && pc.Radius >= 0)
			{
			    GeometryHandlerFactory.Instance.GeometryHandlerImpl.EditPolycylinder(geometry.InternalId, pc.PolycylinderPoints, pc.Radius);
			}
			else
			{
				// A polycylinder that has become invalid is removed rather than edited.
				Delete(ctr, hoops3d, node, geometry);
			}
			return null;
		}

		public override void OnQualityChanged(Geometry1 geometry)
		{
			((PolycylinderGeometryBase)geometry).SetAllPointsDirty();
			base.OnQualityChanged(geometry);
		}
	}
}
