/*
 * Creates a circular wedge from three points computed from the radius and end angle of a
 * CircularWedgeGeometry. Backplane culling is switched off for the wedge, so its faces are drawn
 * from both sides. Create inserts the wedge only for a valid angle and a positive radius;
 * otherwise InternalId is left unset. In both cases it returns null, so no extra transform is
 * applied.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Base;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    /// <summary>
    /// Handles Hoops representation related functionality for circular wedge geometries.
    /// </summary>
    internal class CircularWedgeHandler : BaseNoUpdateHandler
    {
        #region method
        public CircularWedgeHandler()
            : base(false, false)
        {
        }

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var wedge = (CircularWedgeGeometry)geometry;

            var r = wedge.Radius;
            var endAngle = wedge.EndAngle;

            if (endAngle.IsValid() && r > 0)
            {
                // All three points lie on a circle of radius r around the origin, at angle 0, at
                // half the end angle and at the end angle. For example, r=2 and endAngle=π give
                // (2,0,0), about (0,2,0) and about (-2,0,0).
                var center = new Point3(r, 0.0f, 0.0f);
                var middle = new Point3(r * MathUtils.Cos(endAngle * 0.5f),
                                        r * MathUtils.Sin(endAngle * 0.5f), 0.0f);
                var end = new Point3(r * MathUtils.Cos(endAngle),
                                        r * MathUtils.Sin(endAngle), 0.0f);

                wedge.InternalId = Singleton<GeometryHandlerFactory>.Instance.GeometryHandlerImpl.InsertCircularWedge(center, middle, end);
            }

            return null;
        }


        #endregion method

        #region properties
        /// <summary>
        /// With backplane culling off, back-facing wedge faces are rendered instead of discarded.
        /// </summary>
        public override string Heuristics
        {
            get
            {
                return "backplane cull=off";
            }
        }

        #endregion properties
    }
}
