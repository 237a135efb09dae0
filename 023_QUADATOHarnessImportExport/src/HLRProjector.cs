/*
 * Collects projected edges as plain curve records, each flagged visible or hidden, and turns them
 * into a 2D renderable group. Each Add method scans its own list and keeps one record per matching
 * curve. When a visible match arrives for a hidden record, the visible one replaces it.
 * CreateRenderables styles every record from the settings by its visible flag and then clears all
 * six lists, so each call consumes what was added before it. The class also owns a native shape
 * pointer that ReleaseShape frees on Dispose.
 */
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace QUADATO.Harness.ImportExport
{
    /// <summary>
    /// A straight edge between two points. The visible flag picks the styling in CreateRenderables
    /// and decides which copy AddLineSegment keeps when segments coincide or overlap.
    /// </summary>
    public struct LineSegment
    {
        /// <summary>
        /// StartPoint of LineSegment
        /// </summary>
        public QUADATO.Harness.MathLib.Point3 firstPoint;
        /// <summary>
        /// EndPoint of LineSegment
        /// </summary>
        public QUADATO.Harness.MathLib.Point3 secondPoint;
        public bool visible;

        public LineSegment(QUADATO.Harness.MathLib.Point3 firstPoint, QUADATO.Harness.MathLib.Point3 secondPoint, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.firstPoint = firstPoint;
            this.secondPoint = secondPoint;
            this.visible = visible;
        }
    }

    /// <summary>
    /// A full circle. AddCircle treats two circles as the same when both center and radius pass
    /// EqualsWithEps.
    /// </summary>
    public struct Circle
    {
        /// <summary>
        /// center of circle
        /// </summary>
        public QUADATO.Harness.MathLib.Point3 center;

        public double radius;
        public bool visible;

        public Circle(QUADATO.Harness.MathLib.Point3 center, double radius, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.center = center;
            this.radius = radius;
            this.visible = visible;
        }
    }

    /// <summary>
    /// An arc given by its start, middle and end points. CreateRenderables draws it from the three
    /// points alone, so radius only takes part in the duplicate check in AddCircularArc.
    /// </summary>
    public struct CircularArc
    {
        public QUADATO.Harness.MathLib.Point3 firstPoint;
        public QUADATO.Harness.MathLib.Point3 middlePoint;
        public QUADATO.Harness.MathLib.Point3 lastPoint;
        public double radius;
        public bool visible;

        public CircularArc(QUADATO.Harness.MathLib.Point3 firstPoint, QUADATO.Harness.MathLib.Point3 middlePoint, QUADATO.Harness.MathLib.Point3 lastPoint, double radius, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.firstPoint = firstPoint;
            this.middlePoint = middlePoint;
            this.lastPoint = lastPoint;
            this.radius = radius;
            this.visible = visible;
        }
    }

    /// <summary>
    /// An ellipse given by its center and one point on each axis. AddEllipse also accepts the
    /// reflection of either axis point through the center as the same ellipse.
    /// </summary>
    public struct Ellipse
    {
        public QUADATO.Harness.MathLib.Point3 center;
        public QUADATO.Harness.MathLib.Point3 majorOnEllipse;
        public QUADATO.Harness.MathLib.Point3 minorOnEllipse;
        public bool visible;

        public Ellipse(QUADATO.Harness.MathLib.Point3 center, QUADATO.Harness.MathLib.Point3 majorOnEllipse, QUADATO.Harness.MathLib.Point3 minorOnEllipse, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.center = center;
            this.majorOnEllipse = majorOnEllipse;
            this.minorOnEllipse = minorOnEllipse;
            this.visible = visible;
        }
    }

    public struct EllipticalArc
    {
        public QUADATO.Harness.MathLib.Point3 center;
        public QUADATO.Harness.MathLib.Point3 majorOnEllipse;
        public QUADATO.Harness.MathLib.Point3 minorOnEllipse;
        /// <summary>
        /// first and last are arc parameters that CreateRenderables narrows to float for
        /// R2DEllipticalArc.
        /// </summary>
        public double first;
        public double last;
        public bool visible;

        public EllipticalArc(QUADATO.Harness.MathLib.Point3 center, QUADATO.Harness.MathLib.Point3 majorOnEllipse, QUADATO.Harness.MathLib.Point3 minorOnEllipse, double first, double last, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.center = center;
            this.majorOnEllipse = majorOnEllipse;
            this.minorOnEllipse = minorOnEllipse;
            this.first = first;
            this.last = last;
            this.visible = visible;
        }
    }

    /// <summary>
    /// NURBS data passed unchanged to NurbsCurveHoops. degree is held as a double and rounded to an
    /// integer when rendered, and first and last bound the parameter range.
    /// </summary>
    public struct Nurbs
    {
        public double degree;
        public QUADATO.Harness.MathLib.Point3[] controlPoints;
        public float[] weights;
        public float[] knots;
        public double first;
        public double last;
        public bool visible;

        public Nurbs(double degree, QUADATO.Harness.MathLib.Point3[] controlPoints, float[] weights, float[] knots, double first, double last, [MarshalAs(UnmanagedType.U1)] bool visible)
        {
            this.degree = degree;
            this.controlPoints = controlPoints;
            this.weights = weights;
            this.knots = knots;
            this.first = first;
            this.last = last;
            this.visible = visible;
        }
    }

    public partial class HLRProjector : IDisposable
    {
        private float CurveParameterEPS;

        private float ToMilimeter;

        /// <summary>
        /// Native shape owned by this instance. Null means there is nothing to release, and
        /// ReleaseShape resets it to null after freeing it.
        /// </summary>
        private unsafe TopoDS_Shape* _loadedShape;

        /// <summary>
        /// Each list below gathers deduplicated records of one curve kind until CreateRenderables
        /// converts and clears them.
        /// </summary>
        private List<LineSegment> _lineSegments;

        private List<Circle> _circles;

        private List<CircularArc> _circularArcs;

        private List<Ellipse> _ellipses;

        private List<EllipticalArc> _ellipticalArcs;

        private List<Nurbs> _nurbsCurves;

        /// <summary>
        /// Runs three passes over _lineSegments: an exact match in either direction, the new
        /// segment lying inside an existing collinear one, and existing collinear segments lying
        /// inside the new one. A hidden segment never replaces or removes a visible one, but a
        /// visible segment may sit on top of a hidden one.
        /// </summary>
        private void AddLineSegment(LineSegment segment)
        {
            for (int i = 0; i < this._lineSegments.Count; i++)
            {
                LineSegment existing = this._lineSegments[i];
                bool sameDirection = existing.firstPoint.EqualsWithEps(segment.firstPoint) && existing.secondPoint.EqualsWithEps(segment.secondPoint);
                bool reversed = existing.firstPoint.EqualsWithEps(segment.secondPoint) && existing.secondPoint.EqualsWithEps(segment.firstPoint);
                // Swapped end points describe the same edge, so the flag is upgraded in place and
                // the method stops, keeping a single copy.
                if (sameDirection || reversed)
                {
                    if (!existing.visible && segment.visible)
                    {
                        this._lineSegments[i] = segment;
                    }
                    return;
                }
            }
            for (int i = 0; i < this._lineSegments.Count; i++)
            {
                LineSegment existing = this._lineSegments[i];
                // Parallel directions alone would also match separate parallel lines, so the start
                // point must also lie within 1e-05 of the existing segment's line.
                float distance = Math2D.GetLinePointDistance(segment.firstPoint, existing.firstPoint, existing.secondPoint);
                if (this.CollinearSegments(segment, existing) && distance.IsCloseToZero(1e-05f))
                {
                    float firstParameter = this.GetPointParameterOnSegment(segment.firstPoint, existing);
                    float secondParameter = this.GetPointParameterOnSegment(segment.secondPoint, existing);
                    // Both parameters in [0, 1] mean the new segment lies inside the existing one.
                    // Example: existing (0,0)-(10,0) and new (2,0)-(5,0) give 0.2 and 0.5.
                    if (firstParameter >= 0f && firstParameter <= 1f && secondParameter >= 0f && secondParameter <= 1f)
                    {
                        // The contained segment is dropped if it is hidden or its container is
                        // visible. A visible piece inside a hidden segment falls through and is
                        // kept.
                        if (!segment.visible || existing.visible)
                        {
                            return;
                        }
                    }
                }
            }
            // Reverses the roles, removing existing segments that the new one covers. Continuing
            // the example, existing (0,0)-(10,0) measured on (2,0)-(5,0) gives about -0.67 and
            // 2.67, so it stays and both records remain.
            for (int i = 0; i < this._lineSegments.Count; i++)
            {
                LineSegment existing = this._lineSegments[i];
                float distance = Math2D.GetLinePointDistance(segment.firstPoint, existing.firstPoint, existing.secondPoint);
                if (this.CollinearSegments(segment, existing) && distance.IsCloseToZero(1e-05f))
                {
                    float firstParameter = this.GetPointParameterOnSegment(existing.firstPoint, segment);
                    float secondParameter = this.GetPointParameterOnSegment(existing.secondPoint, segment);
                    if (firstParameter >= 0f && firstParameter <= 1f && secondParameter >= 0f && secondParameter <= 1f)
                    {
                        // A visible segment under a hidden new one is kept, and any other covered
                        // segment is removed.
                        if (!segment.visible && existing.visible)
                        {
                            continue;
                        }
                        this._lineSegments.RemoveAt(i);
                        // Steps back after RemoveAt so the element shifted into index i is still
                        // checked.
                        i--;
                    }
                }
            }
            // Reached only when no pass returned early.
            this._lineSegments.Add(segment);
        }

        /// <summary>
        /// A match needs both center and radius. A visible circle replaces a hidden match;
        /// otherwise the first record to arrive stays.
        /// </summary>
        private void AddCircle(Circle circle)
        {
            for (int i = 0; i < this._circles.Count; i++)
            {
                Circle existing = this._circles[i];
                if (existing.center.EqualsWithEps(circle.center) && existing.radius.EqualsWithEps(circle.radius))
                {
                    if (!existing.visible && circle.visible)
                    {
                        this._circles[i] = circle;
                    }
                    return;
                }
            }
            this._circles.Add(circle);
        }

        /// <summary>
        /// Arcs match on end points, middle point and radius.
        /// </summary>
        private void AddCircularArc(CircularArc arc)
        {
            for (int i = 0; i < this._circularArcs.Count; i++)
            {
                CircularArc existing = this._circularArcs[i];
                if (existing.firstPoint.EqualsWithEps(arc.firstPoint) && existing.middlePoint.EqualsWithEps(arc.middlePoint) && existing.lastPoint.EqualsWithEps(arc.lastPoint) && existing.radius.EqualsWithEps(arc.radius))
                {
                    // Points are compared in order, so the same arc traced from its other end is
                    // stored as a second record.
                    if (!existing.visible && arc.visible)
                    {
                        this._circularArcs[i] = arc;
                    }
                    return;
                }
            }
            this._circularArcs.Add(arc);
        }

        private void AddEllipse(Ellipse ellipse)
        {
            for (int i = 0; i < this._ellipses.Count; i++)
            {
                // Reflects each axis point through the center, so oppositeMajor is 2*center minus
                // majorOnEllipse. Example: center (1,0,0) and major point (4,0,0) give (-2,0,0),
                // the other end of that axis.
                Point3 majorOnEllipse = ellipse.majorOnEllipse - ellipse.center;
                Point3 oppositeMajor = ellipse.center - majorOnEllipse;
                Point3 minorOnEllipse = ellipse.minorOnEllipse - ellipse.center;
                Point3 oppositeMinor = ellipse.center - minorOnEllipse;
                Ellipse existing = this._ellipses[i];
                bool majorMatches = existing.majorOnEllipse.EqualsWithEps(ellipse.majorOnEllipse) || existing.majorOnEllipse.EqualsWithEps(oppositeMajor);
                if (!majorMatches)
                {
                    continue;
                }
                bool minorMatches = existing.minorOnEllipse.EqualsWithEps(ellipse.minorOnEllipse) || existing.minorOnEllipse.EqualsWithEps(oppositeMinor);
                if (!minorMatches)
                {
                    continue;
                }
                // Only when both axis points and the center agree is the record the same ellipse;
                // otherwise the scan goes on.
                if (existing.center.EqualsWithEps(ellipse.center))
                {
                    if (!existing.visible && ellipse.visible)
                    {
                        this._ellipses[i] = ellipse;
                    }
                    return;
                }
            }
            this._ellipses.Add(ellipse);
        }

        /// <summary>
        /// Unlike AddEllipse, reflected axis points are not accepted here, so an arc described from
        /// the opposite axis end is stored separately.
        /// </summary>
        private void AddEllipticalArc(EllipticalArc arc)
        {
            for (int i = 0; i < this._ellipticalArcs.Count; i++)
            {
                EllipticalArc existing = this._ellipticalArcs[i];
                if (existing.center.EqualsWithEps(arc.center)
                    && existing.majorOnEllipse.EqualsWithEps(arc.majorOnEllipse)
                    && existing.minorOnEllipse.EqualsWithEps(arc.minorOnEllipse)
                    && existing.first.EqualsWithEps(arc.first)
                    && existing.last.EqualsWithEps(arc.last))
                {
                    if (!existing.visible && arc.visible)
                    {
                        this._ellipticalArcs[i] = arc;
                    }
                    return;
                }
            }
            this._ellipticalArcs.Add(arc);
        }

        /// <summary>
        /// Matching uses == rather than EqualsWithEps on control points, degree and range. Weights
        /// and knots are not compared, so curves that differ only there count as one.
        /// </summary>
        private void AddNurbsCurve(Nurbs nurbs)
        {
            Point3[] controlPoints = nurbs.controlPoints;
            for (int i = 0; i < this._nurbsCurves.Count; i++)
            {
                Nurbs existing = this._nurbsCurves[i];
                if (this.EqualControlPoints(existing.controlPoints, controlPoints)
                    && existing.degree == nurbs.degree
                    && existing.first == nurbs.first
                    && existing.last == nurbs.last)
                {
                    if (!existing.visible && nurbs.visible)
                    {
                        this._nurbsCurves[i] = nurbs;
                    }
                    return;
                }
            }
            this._nurbsCurves.Add(nurbs);
        }

        /// <summary>
        /// Builds one R2D renderable per stored record, kind by kind. Width, pattern and color come
        /// from settings according to the visible flag, and double values are narrowed to float.
        /// </summary>
        private R2DGroup CreateRenderables(SymbolDerivationSettings settings)
        {
            R2DGroup r2DGroup = new R2DGroup();
            foreach (LineSegment lineSegment in this._lineSegments)
            {
                bool visible = lineSegment.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DLine(lineSegment.firstPoint, lineSegment.secondPoint, settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            foreach (Circle _circle in this._circles)
            {
                bool visible = _circle.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DCircle(_circle.center, Convert.ToSingle(_circle.radius), settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            foreach (CircularArc _circularArc in this._circularArcs)
            {
                bool visible = _circularArc.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DCircularArc(_circularArc.firstPoint, _circularArc.middlePoint, _circularArc.lastPoint, settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            foreach (Ellipse _ellipse in this._ellipses)
            {
                bool visible = _ellipse.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DEllipse(_ellipse.center, _ellipse.majorOnEllipse, _ellipse.minorOnEllipse, settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            foreach (EllipticalArc _ellipticalArc in this._ellipticalArcs)
            {
                bool visible = _ellipticalArc.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DEllipticalArc(_ellipticalArc.center, _ellipticalArc.majorOnEllipse, _ellipticalArc.minorOnEllipse, Convert.ToSingle(_ellipticalArc.first), Convert.ToSingle(_ellipticalArc.last), settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            foreach (Nurbs _nurbsCurve in this._nurbsCurves)
            {
                float startParameter = Convert.ToSingle(_nurbsCurve.first);
                float endParameter = Convert.ToSingle(_nurbsCurve.last);
                // Math.Round uses banker's rounding by default, so 2.5 gives 2 and 3.5 gives 4.
                int degree = (int)Math.Round(_nurbsCurve.degree);
                NurbsCurveHoops nurbsCurveHoop = new NurbsCurveHoops(_nurbsCurve.controlPoints, _nurbsCurve.weights, _nurbsCurve.knots, degree, startParameter, endParameter);
                bool visible = _nurbsCurve.visible;
                FlexColor lineColor = settings.GetLineColor(visible);
                r2DGroup.Add(new R2DNurbs(nurbsCurveHoop, settings.GetLineWidth(visible), settings.GetLinePattern(visible), lineColor, false));
            }
            // Clearing drains the records, so a later call with no new Add calls returns an empty
            // group.
            this._lineSegments.Clear();
            this._circles.Clear();
            this._circularArcs.Clear();
            this._ellipses.Clear();
            this._ellipticalArcs.Clear();
            this._nurbsCurves.Clear();
            return r2DGroup;
        }

        /// <summary>
        /// True when the directions are parallel or opposite, since the absolute dot product of two
        /// unit vectors is 1 in both cases. Sharing a line is not tested here; callers check that
        /// with a point-to-line distance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool CollinearSegments(LineSegment seg1, LineSegment seg2)
        {
            Vector3 direction1 = seg1.secondPoint - seg1.firstPoint;
            Vector3 direction2 = seg2.secondPoint - seg2.firstPoint;
            direction1.Normalize();
            direction2.Normalize();
            return MathUtils.Abs(direction1.DotProduct(direction2)).EqualsWithEps(1f);
        }

        /// <summary>
        /// Signed fraction of the segment's length at which the point falls. With segment
        /// (0,0)-(10,0), point (4,0) gives 0.4 and point (-3,0) gives -0.3. The sign comes from the
        /// dot product, so the value is meaningful only for points on the segment's line. A
        /// zero-length segment divides by zero, giving infinity or NaN, and both fail the [0, 1]
        /// checks.
        /// </summary>
        private float GetPointParameterOnSegment(Point3 point, LineSegment segment)
        {
            float parameter;
            Vector3 segmentVector = segment.secondPoint - segment.firstPoint;
            Vector3 pointVector = point - segment.firstPoint;
            double length = pointVector.Length;
            float ratio = (float)(length / segmentVector.Length);
            if (segmentVector.DotProduct(pointVector) >= 0f)
            {
                parameter = ratio;
            }
            else
            {
                parameter = -ratio;
            }
            return parameter;
        }

        /// <summary>
        /// Whatever fmodf returns, the clamps below keep the result within [0, 2π]. A result below
        /// 0 becomes 0.
        /// </summary>
        private float ConvertAngleTo2PI(float angle)
        {
            angle = NativeMethods.fmodf(angle, 6.2831855f);
            if (angle < 0f)
            {
                angle = 0f;
            }
            else if (angle > 6.2831855f)
            {
                angle = 6.2831855f;
            }
            return angle;
        }

        /// <summary>
        /// Arrays of different lengths never match, and two empty arrays do. A null array throws on
        /// .Length.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool EqualControlPoints(Point3[] points1, Point3[] points2)
        {
            int index;
            int length = points1.Length;
            if (length != points2.Length)
            {
                return false;
            }
            for (index = 0; index < length; index++)
            {
                if (points1[index] == points2[index])
                {
                    continue;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Constructor of HLRProjector object
        /// </summary>
        public unsafe HLRProjector()
        {
            this.CurveParameterEPS = 0.0001f;
            this.ToMilimeter = 0.001f;
            // Starting at null makes ReleaseShape do nothing until a native shape is assigned.
            this._loadedShape = null;
            // Every Add method and CreateRenderables dereferences these lists, so they must exist
            // before any call.
            this._lineSegments = new List<LineSegment>();
            this._circles = new List<Circle>();
            this._circularArcs = new List<CircularArc>();
            this._ellipses = new List<Ellipse>();
            this._ellipticalArcs = new List<EllipticalArc>();
            this._nurbsCurves = new List<Nurbs>();
        }

        private void Destroy()
        {
            this.ReleaseShape();
        }

        /// <summary>
        /// DestroyShape runs while the block is still allocated, and then Delete frees it. Clearing
        /// the field makes a repeated call do nothing.
        /// </summary>
        private unsafe void ReleaseShape()
        {
            TopoDS_Shape* loadedShape = this._loadedShape;
            if (loadedShape != null)
            {
                NativeMethods.DestroyShape(loadedShape);
                NativeMethods.Delete(loadedShape);
                this._loadedShape = null;
            }
        }

        /// <summary>
        /// The disposing flag is not consulted; both paths release the native shape the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            this.ReleaseShape();
        }

        /// <summary>
        /// Calls Dispose(true), then tells the runtime not to run a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
