/*
 * Inserts a NURBS curve from its degree, control points, weights, knots and start and end values.
 * This happens only when the geometry reports itself valid. No transform is returned.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Hoops;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Hoops.GeometryHandlers.Flat
{
    internal class NurbsCurveHandler : BaseFlatHandler
    {
        public NurbsCurveHandler() : base(false){}

        public override Matrix4? Create(HoopsControl ctr, Hoops3d hoops3d, Geometrics.SceneNode node, Geometry1 geometry)
        {
            var nurbsCurveGeometryBase = (NurbsCurveGeometryBase)geometry;
            // When the curve is invalid, nothing is inserted and InternalId keeps its previous
            // value, which after Delete is 0.
            if (nurbsCurveGeometryBase.IsValid())
                nurbsCurveGeometryBase.InternalId = GeometryHandlerFactory.Instance.GeometryHandlerImpl.InsertNurbsCurve(
                    nurbsCurveGeometryBase.Degree,
                    nurbsCurveGeometryBase.ControlPoints.ToArray(),
                    nurbsCurveGeometryBase.Weights.ToArray(),
                    nurbsCurveGeometryBase.Knots.ToArray(), nurbsCurveGeometryBase.StartAngle,
                    nurbsCurveGeometryBase.EndAngle);
            return null;
        }
    }
}
