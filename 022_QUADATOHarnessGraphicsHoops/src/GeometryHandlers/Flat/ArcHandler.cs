/*
 * Builds an elliptical arc from an arc geometry. The start and end angles are folded into the
 * range [0, 1), and an equal pair becomes a full turn. The arc is then inserted through the
 * factory's geometry implementation, and the returned id is stored on the geometry.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
	internal class ArcHandler : BaseFlatHandler
	{
        public ArcHandler() : base(false) { }

		public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometrics.Geometries.Base.Geometry1 geometry)
		{
			var arc = (ArcFlatGeometry)geometry;
			var start = arc.StartAngle;
			var end = arc.EndAngle;

			// C# % keeps the sign of the dividend, so -0.25 % 1 gives -0.25; the checks below then
			// add 1 to give 0.75.
			start %= 1;
			end %= 1;

			if (start < 0)
			{
				start++;
			}

			if (end < 0)
			{
				end++;
			}

			// Angles that match after folding, such as 0.2 and 1.2, become a full ellipse from 0
			// to 1 instead of an empty arc.
			if (start.EqualsWithEps(end))
			{
				start = 0;
				end = 1;
			}

			// The three points passed are the origin and the origin moved by the major and by the
			// minor vector.
			geometry.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertEllipticalArc(arc.Origin, arc.Origin + arc.Major, arc.Origin + arc.Minor, start, end);

			return null;
		}
	}
}
