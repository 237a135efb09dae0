/*
 * Base for finding intersection points between 2D renderables inside a root renderable. Subclasses
 * implement one method per renderable kind, and the helpers here map local points through a
 * renderable's matrix into the root's coordinate frame. PrepareForCalculation caches the root's
 * matrix and its inverse and has to run before any call of CalculateToTopRend, including the one
 * made by CircularGeometry's point-based constructor.
 */
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.DataHolders;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    public abstract class RenderableIntersectionFinder
    {
        public RenderableIntersectionFinder(IRenderable root)
        {
            _root = root;
        }

        protected class CircularGeometry
        {
            public Point2 Center;
            public float Radius;

            /// <summary>
            /// Transforms the raw center and a point one raw radius along X by the renderable's
            /// matrix, and takes their distance as the radius. With a uniform scale of 2, a raw
            /// radius of 3 becomes 6. The result stays in the space GetMatrix maps to, not the
            /// root's frame.
            /// </summary>
            public CircularGeometry(RenderableIntersectionFinder finder, ICircularRenderable circularRend)
            {
                var matrix = finder.GetMatrix(circularRend);
                Center = (matrix * circularRend.CenterRaw).ToPoint2();
                var centerPlusRadius = (matrix * (circularRend.CenterRaw + circularRend.Radius * Vector3.UnitX)).ToPoint2();
                Radius = Math2D.GetPointPointDistance((Point3)Center, (Point3)centerPlusRadius);
            }

            /// <summary>
            /// Both points are mapped into the root's frame first, so the radius is measured there;
            /// it relies on PrepareForCalculation having run.
            /// </summary>
            public CircularGeometry(RenderableIntersectionFinder finder, Point2 center, Point2 onCircle, Matrix4 toGlobal)
            {
                Center = finder.CalculateToTopRend((Point3)center, toGlobal);
                var pointOnCircle = finder.CalculateToTopRend((Point3)onCircle, toGlobal);
                Radius = Math2D.GetPointPointDistance((Point3)Center, (Point3)pointOnCircle);
            }

            /// <summary>
            /// Axis-aligned extreme points of the circle: with center (1, 1) and radius 2, the left
            /// quadrant is (-1, 1) and the top is (1, 3).
            /// </summary>
            public Point2 LeftQuadrant
            {
                get
                {
                    return Center + Radius * Vector2.NegativeUnitX;
                }
            }

            public Point2 RightQuadrant
            {
                get
                {
                    return Center + Radius * Vector2.UnitX;
                }
            }

            public Point2 TopQuadrant
            {
                get
                {
                    return Center + Radius * Vector2.UnitY;
                }
            }

            public Point2 BottomQuadrant
            {
                get
                {
                    return Center + Radius * Vector2.NegativeUnitY;
                }
            }
        }

        /// <summary>
        /// The base is built from the major point, so the inherited Radius equals HorizontalRadius;
        /// VerticalRadius is the distance from the same center to the mapped minor point.
        /// </summary>
        protected class EllipticalGeometry : CircularGeometry
        {
            public float HorizontalRadius;
            public float VerticalRadius;

            public EllipticalGeometry(RenderableIntersectionFinder finder, Point3 center, Point3 major, Point3 minor, Matrix4 toGlobal) :
                base(finder, center.ToPoint2(), major.ToPoint2(), toGlobal)
            {
                var majorGlobal = finder.CalculateToTopRend(major, toGlobal);
                HorizontalRadius = Math2D.GetPointPointDistance((Point3)Center, (Point3)majorGlobal);
                var minorGlobal = finder.CalculateToTopRend(minor, toGlobal);
                VerticalRadius = Math2D.GetPointPointDistance((Point3)Center, (Point3)minorGlobal);
            }
        }

        protected abstract IEnumerable<Point2> GetR2DCircleIntersections(R2DCircle circle);

        protected virtual IEnumerable<Point2> GetR2DEllipseIntersections(R2DEllipse ellipse)
        {
            var matrix = ellipse.Transform.Matrix;
            var ellipticalGeometry = new EllipticalGeometry(this, ellipse.Center, ellipse.Major, ellipse.Minor, matrix);

            yield break;
        }

        protected abstract IEnumerable<Point2> GetR2DLineIntersections(R2DLine line);

        protected abstract IEnumerable<Point2> GetR2DControlPointsIntersection(IControlPointsRenderable cpointsRend);

        protected abstract IEnumerable<Point2> GetR2DCircularArcIntersections(R2DCircularArc circularArc);

        protected abstract IEnumerable<Point2> GetR2DNurbsIntersections(R2DNurbs nurbs);

        /// <summary>
        /// Overrides need to keep both matrices set, since CalculateToTopRend reads the inverse.
        /// </summary>
        protected virtual void PrepareForCalculation()
        {
            _topRendToGlog = _root.Transform.Matrix;
            _globToTopRend = _topRendToGlog.Inverse();
        }

        /// <summary>
        /// Applies the renderable's local-to-global matrix, then the inverse of the root's matrix,
        /// giving the point in the root's local frame reduced to 2D.
        /// </summary>
        protected Point2 CalculateToTopRend(Point3 point, Matrix4 toGlobal)
        {
            var topRendPoint = _globToTopRend * (toGlobal * point);
            return topRendPoint.ToPoint2();
        }

        protected Point2 CalculateToGlobal(Point3 point, Matrix4 toGlobal)
        {
            var globalPoint = toGlobal * point;
            return globalPoint.ToPoint2();
        }

        /// <summary>
        /// Builds direction vectors for the start and end angles and the vector from center to
        /// point, and returns true only when both angles reported by GetMinimalAngleTo (start to
        /// point, then point to end) are greater than zero; a point exactly on either end gives
        /// zero and returns false.
        /// </summary>
        protected bool LiesOnArc(float startAngle, float endAngle, Point2 center, Point2 pointOnArc)
        {
            var sPoint = Vector2.UnitX.GetRotated(startAngle);
            var endPoint = Vector2.UnitX.GetRotated(endAngle);
            var onArcVector = new Vector2(center, pointOnArc);

            var angleDif1 = sPoint.GetMinimalAngleTo(onArcVector);
            var angleDif2 = onArcVector.GetMinimalAngleTo(endPoint);
            if (angleDif1 > 0 && angleDif2 > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Combines the parent's transform with the renderable's own position matrix, parent first;
        /// only one parent level is included. Position must be a Transform, or the cast throws.
        /// </summary>
        protected Matrix4 GetMatrix(ITransformRenderable transformRend)
        {
            return transformRend.Parent == null ?
                ((Transform)transformRend.Position).Matrix :
                (transformRend.Parent.Transform.Matrix * ((Transform)transformRend.Position).Matrix);
        }

        protected IRenderable _root;
        protected Matrix4 _globToTopRend;
        protected Matrix4 _topRendToGlog;
    }
}
