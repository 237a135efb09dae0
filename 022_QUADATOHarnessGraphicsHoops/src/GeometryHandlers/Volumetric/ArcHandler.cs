/*
 * Creates an arc for an Arc3DGeometry by turning its end angle from radians into a fraction of a
 * full turn, which serves as the arc's end value.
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

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Volumetric
{
    internal class ArcHandler : BaseNoUpdateHandler
    {
        public ArcHandler()
            : base(false, false)
        {
        }

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, SceneNode node, Geometry1 geometry)
        {
            var arc = (Arc3DGeometry)geometry;

            var r = arc.Radius;
            var startValue = 0.0f;
            // For example, an EndAngle of π gives 0.5.
            var endAngle = arc.EndAngle / MathLib.Utils.MathUtils.TwoPI;

            // An invalid angle or a radius of zero or less skips insertion and leaves InternalId
            // untouched.
            if (endAngle.IsValid() && r > 0.0)
            {
                // A negative fraction is moved to the top of the range. For example, -0.25 becomes
                // start 0.75 and end 1.0, which covers the same quarter turn counted back from the
                // full circle.
                if (endAngle < 0)
                {
                    startValue = 1.0f + endAngle;
                    endAngle = 1.0f;
                }

                var cad = Singleton<GeometryHandlerFactory>.Instance.GeometryHandlerImpl;

                arc.InternalId = cad.InsertArc(Point3.Zero, r, startValue, endAngle);
            }

            return null;
        }
    }
}
