/*
 * Finds the points where a vertical line x = constant crosses 2D shapes in a renderable tree.
 * IntersectionWithVerticalLine stores the line as two points in fields, then walks the root and
 * its flattened children. It dispatches each renderable by runtime type to a per-shape method and
 * gathers the points into one RenderableIntersections. The per-shape methods are lazy iterators
 * that read the line fields only while being enumerated, so they depend on those fields being set
 * first.
 */
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.MathLib.Geometries;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public class RenderableLineIntersectionFinder : RenderableIntersectionFinder
    {
        /// <summary>
        /// The line is held as two points; the NURBS and circle methods read only _linePoint1.x,
        /// while the line and arc helpers use both points.
        /// </summary>
        private Point2 _linePoint1;
        private Point2 _linePoint2;

        private Point2 _linePoint1Global;
        private Point2 _linePoint2Global;

        public RenderableLineIntersectionFinder(IRenderable root)
            : base(root)
        {
        }

        /// <summary>
        /// Where the vertical line at <paramref name="x"/> crosses the shapes of the root
        /// renderable and of all its children.
        /// </summary>
        public RenderableIntersections IntersectionWithVerticalLine(float x)
        {
            PrepareForCalculation();
            // Two points one unit apart in y fix the vertical line for the line-line and
            // line-circle routines; only x carries information.
            _linePoint1 = new Point2(x, 0f);
            _linePoint2 = new Point2(x, 1f);
            _linePoint1Global = _linePoint1;
            _linePoint2Global = _linePoint2;

            var result = new RenderableIntersections(_topRendToGlog);
            // The root comes first, then every flattened child, so each renderable in that
            // sequence is queried once.
            foreach (IRenderable rend in new[] { _root }.Concat(_root.ChildrenFlat()))
            {
                // Enumerating here is what runs the shape iterator, which reads the line fields
                // set just above.
                foreach (Point2 point in GetIntersections(rend))
                    result.Add(point);
            }
            return result;
        }

        private IEnumerable<Point2> GetIntersections(IRenderable rend)
        {
            // The first matching case wins, so a type that matches several patterns takes the
            // earlier branch; unmatched renderables contribute no points.
            switch (rend)
            {
                case R2DNurbs nurbs: return GetR2DNurbsIntersections(nurbs);
                case R2DEllipse ellipse: return GetR2DEllipseIntersections(ellipse);
                case R2DCircle circle: return GetR2DCircleIntersections(circle);
                case R2DCircularArc circularArc: return GetR2DCircularArcIntersections(circularArc);
                case R2DLine line: return GetR2DLineIntersections(line);
                case IControlPointsRenderable cpointsRend: return GetR2DControlPointsIntersection(cpointsRend);
                default: return Enumerable.Empty<Point2>();
            }
        }

        /// <summary>
        /// Samples the transformed curve along its parameter range and yields samples that land
        /// exactly on x, or a bisection refinement between two consecutive samples that straddle x.
        /// </summary>
        protected override IEnumerable<Point2> GetR2DNurbsIntersections(R2DNurbs nurbs)
        {
            var matrix = GetMatrix(nurbs);

            var points = new List<Point2>(nurbs.PointsRaw.Select(point => (matrix * point).ToPoint2()));

            float x = _linePoint1.x;

            // About 1000 samples: for a range of 0 to 1 the step is 0.001, and float accumulation
            // can shift the final count by one.
            float step = (nurbs.EndParametrization - nurbs.StartParametrization) / 1000.0f;

            Point2 previousPoint = Point2.Invalid;

            bool encounteredVertical = false;
            for (float u = nurbs.StartParametrization; u < nurbs.EndParametrization; u += step)
            {
                Point2 currentPoint = Math2D.GetNurbsValueInU(u, nurbs.Degree, points, nurbs.Weights, nurbs.Knots);

                // A sample at the origin right after one with x > 0.1 turns off the straddle check
                // for this iteration.
                if (currentPoint == Point2.Zero && previousPoint.x > 0.1f)
                {
                    encounteredVertical = false;
                }


                // This is exact float equality, so it only fires when a sample lands precisely on
                // the line.
                if (currentPoint.x == x)
                {
                    yield return currentPoint;
                }
                else if (!previousPoint.IsInvalid() && encounteredVertical)
                {
                    // Strict inequality on both sides; for example, with x = 5, previous 4.8 and
                    // current 5.3 counts as a crossing, while previous 5 is handled by the exact
                    // branch.
                    if ((currentPoint.x > x && previousPoint.x < x) || (currentPoint.x < x && previousPoint.x > x))
                    {
                        // Refines within the last parameter interval [u - step, u]; an invalid
                        // result yields nothing.
                        var bisectionResult = Math2D.GetNurbsIntersectionWithVerticalAxisBisection(u - step, u, x, nurbs.Degree, points, nurbs.Weights, nurbs.Knots);
                        if (!bisectionResult.IsInvalid())
                            yield return bisectionResult;
                    }
                }
                // The flag records whether this step moved, which gates the straddle check on the
                // next iteration.
                if (currentPoint == previousPoint)
                    encounteredVertical = false;
                else
                    encounteredVertical = true;
                previousPoint = currentPoint;
            }
        }

        protected override IEnumerable<Point2> GetR2DEllipseIntersections(R2DEllipse ellipse)
        {
            var matrix = ellipse.Transform.Matrix;

            new EllipticalGeometry(this, ellipse.Center, ellipse.Major, ellipse.Minor, matrix);
            yield break;
        }

        protected override IEnumerable<Point2> GetR2DCircleIntersections(R2DCircle circle)
        {
            var circleGeom = new CircularGeometry(this, circle);

            // Strict bounds, so a line exactly tangent at a quadrant yields no point.
            if (_linePoint1.x > circleGeom.LeftQuadrant.x && _linePoint1.x < circleGeom.RightQuadrant.x)
            {
                var xdist = _linePoint1.x - circleGeom.Center.x;
                var xdist2 = xdist * xdist;
                // Example: centre (0,0), radius 5, x = 3 gives xdist2 = 9, rhs = 16, root = 4, so
                // the points are (3,4) then (3,-4).
                var rhs = circleGeom.Radius * circleGeom.Radius - xdist2;
                var root = MathUtils.Sqrt(rhs);

                yield return new Point2(_linePoint1.x, circleGeom.Center.y + root);
                yield return new Point2(_linePoint1.x, circleGeom.Center.y - root);
            }
        }

        /// <summary>
        /// Keeps Math2D's result only when it is valid; being virtual, a subclass can change how a
        /// segment is tested.
        /// </summary>
        protected virtual IEnumerable<Point2> GetLineIntersections(Point2 point1, Point2 point2)
        {
            var isect = Math2D.GetLineLineIntersection(_linePoint1, _linePoint2, point1, point2).ToPoint2();
            if (isect.IsValid())
                yield return isect;
        }

        protected override IEnumerable<Point2> GetR2DLineIntersections(R2DLine line)
        {
            var matrix = GetMatrix(line);
            // Both endpoints go through the renderable's matrix before they are intersected.
            var point1 = (matrix * line.StartPointRaw).ToPoint2();
            var point2 = (matrix * line.EndPointRaw).ToPoint2();
            return GetLineIntersections(point1, point2);
        }

        protected override IEnumerable<Point2> GetR2DControlPointsIntersection(IControlPointsRenderable cpointsRend)
        {
            var matrix = GetMatrix(cpointsRend);

            // The runtime type must be List<Point3>, or the cast throws. The first three entries
            // are dropped, and at least four are needed so that pointsControl[0] exists.
            var controlPoints = (List<Point3>)cpointsRend.ControlPoints;
            var pointsControl = new List<Point2>(controlPoints.GetRange(3, controlPoints.Count - 3).Select(point => (matrix * point).ToPoint2()));
            var pt2 = pointsControl[0];

            // n transformed points form n - 1 consecutive segments, each tested against the line.
            for (int i = 1, len = pointsControl.Count; i < len; i++)
            {
                var pt1 = pt2;
                pt2 = pointsControl[i];
                foreach (var point in GetLineIntersections(pt1, pt2))
                {
                    if (point.IsValid())
                        yield return point;
                }
            }
        }

        protected override IEnumerable<Point2> GetR2DCircularArcIntersections(R2DCircularArc circularArc)
        {
            var circularGeom = new CircularGeometry(this, circularArc);

            Point3[] intersections = Math3D.IntersectLineAndCircle(_linePoint1, _linePoint2, circularGeom.Center, circularGeom.Radius);

            // Up to two circle hits are kept, each only if its angle falls between the arc's start
            // and end angles.
            if (intersections.Length > 0 && LiesOnArc(circularArc.StartAngle, circularArc.EndAngle, circularGeom.Center, intersections[0].ToPoint2()))
                yield return intersections[0].ToPoint2();

            if (intersections.Length > 1 && LiesOnArc(circularArc.StartAngle, circularArc.EndAngle, circularGeom.Center, intersections[1].ToPoint2()))
                yield return intersections[1].ToPoint2();
        }
    }
}
