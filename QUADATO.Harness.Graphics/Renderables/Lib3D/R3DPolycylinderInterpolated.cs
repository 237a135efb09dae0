using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A wire, cable or bundle path: a tube of <see cref="Radius"/> through control points whose
    /// bends are rounded by each point's radius (-1: the path runs through the point). Lengths are
    /// measured on the interpolated centre line. Start and end vectors give the directions the path
    /// leaves its end points in (Zero or Invalid when free).
    /// </summary>
    public class R3DPolycylinderInterpolated : BaseRenderable_New
    {
        private readonly PolycylinderGeometryInterpolated _geometry;
        private readonly List<bool> _intersects = new List<bool>();

        public R3DPolycylinderInterpolated(float radius, PathInterpolationAlg algorithm, IRenderableParams prms) : this(radius, prms)
        {
            Algorithm = algorithm;
        }

        /// <summary>A tube of <paramref name="radius"/>, registered at once (its owner finds it by id right after building it).</summary>
        public R3DPolycylinderInterpolated(float radius, IRenderableParams prms) : base(prms)
        {
            _geometry = new PolycylinderGeometryInterpolated(radius);
            Node.Add(_geometry);
            Register();
        }

        public PolycylinderGeometryInterpolated Geometry => _geometry;

        /// <summary>How the path's owner computes bend radii (kept on the tube's geometry; the bends are drawn as arcs).</summary>
        public PathInterpolationAlg Algorithm
        {
            get => _geometry.Algorithm;
            set => _geometry.Algorithm = value;
        }

        /// <summary>
        /// Switches how the bends are computed: every inner bend gets <paramref name="radius"/>
        /// for the rounded algorithm (the spline algorithm computes its own: 0); with
        /// <paramref name="whilePlacing"/> the tube is only marked out of date.
        /// </summary>
        public void ChangeInterpolationAlgorithm(PathInterpolationAlg algorithm, float radius, bool whilePlacing)
        {
            Algorithm = algorithm;
            for (int i = 1; i < Count - 1; i++)
                if (Geometry.GetBendRadius(i) >= 0f)
                    Geometry.SetBendRadius(i, algorithm == PathInterpolationAlg.Rounded ? radius : 0f);
            _geometry.SetAllPointsDirty();
            if (!whilePlacing)
                Update();
        }

        /// <summary>Checks the bends against what the tube allows; true when none is too tight (a plain tube allows any).</summary>
        public virtual bool CheckCPLines() => true;

        /// <summary>Radius of the tube.</summary>
        public float Radius
        {
            get => _geometry.Radius;
            set
            {
                _geometry.Radius = value;
                _geometry.SetAllPointsDirty();
            }
        }

        public int Count => _geometry.Count;

        public Point3 this[int index]
        {
            get => _geometry[index];
            set => _geometry[index] = value;
        }

        public Vector3 StartVector { get; set; } = Vector3.Zero;

        public Vector3 EndVector { get; set; } = Vector3.Zero;

        /// <summary>The start vector scaled to the tube's bend length (the physical lead-out).</summary>
        public Vector3 StartVectorPhys => StartVector * Radius;

        public Vector3 EndVectorPhys => EndVector * Radius;

        /// <summary>Length of the whole centre line.</summary>
        public float Length => _geometry.Length;

        /// <summary>Centre line length between control points i and j.</summary>
        public float GetPointDistance(int i, int j) => _geometry.GetPointDistance(i, j);

        public Point3[] InterpolatedPoints => _geometry.PolycylinderPoints;

        /// <summary>Centre line points from control point i to the next one.</summary>
        public Point3[] GetInterpolatedPoints(int index) => _geometry.GetInterpolatedPoints(index);

        /// <summary>The centre line point that stands for control point i.</summary>
        public Point3 GetInterpolatedPt(int index) => _geometry.PolycylinderPoints[_geometry.GetInterpolatedIndex(index)];

        /// <summary>
        /// The centre line point <paramref name="distance"/> along the line from control point <paramref name="index"/>
        /// towards the next ones, measured as <see cref="GetPointDistance"/> measures (the line's end where it is shorter).
        /// </summary>
        public Point3 GetInterpolatedPt(int index, double distance)
        {
            var pts = _geometry.PolycylinderPoints;
            int k = _geometry.GetInterpolatedIndex(index);
            double left = Math.Max(0.0, distance);
            for (; k + 1 < pts.Length; k++)
            {
                double seg = pts[k].DistanceTo(pts[k + 1]);
                if (left <= seg)
                    return seg <= 0.0 ? pts[k] : pts[k] + (pts[k + 1] - pts[k]) * (float)(left / seg);
                left -= seg;
            }
            return pts[k];
        }

        public float GetRadiusAtPoint(int index) => _geometry.GetBendRadius(index);

        /// <summary>The bend radius at a control point: the one set, or with <paramref name="real"/> the one the tube really has there.</summary>
        public float GetRadiusAtPoint(int index, bool real) => real ? _geometry.GetEffectiveBendRadius(index) : _geometry.GetBendRadius(index);

        public void SetRadiusAtPoint(int index, float radius) => _geometry.SetBendRadius(index, radius);

        /// <summary>Whether the path must run through control point i (not round it).</summary>
        public bool IntersectsPoint(int index) => _intersects[index];

        public void AddControlPoint(Point3 center, float radius, bool intersect)
        {
            _intersects.Add(intersect);
            _geometry.AddPoint(center, intersect ? -1f : radius);
        }

        public void InsertControlPoint(int index, Point3 center, float radius, bool intersect)
        {
            _intersects.Insert(index, intersect);
            _geometry.InsertPoint(index, center, intersect ? -1f : radius);
        }

        /// <summary>
        /// The segment between control points nearest to a pixel of the view (as the view maps world to pixels):
        /// returns the index a control point put there would take (the segment's end point), or -1 when no
        /// segment passes within the tube's width (at least 5 pixels) of the pixel. <paramref name="position"/>
        /// gets the world point of the segment nearest to the pixel.
        /// </summary>
        public int GetNearestSegment(Point3 pixelLoc, ref Point3 position, Func<Point3, Point3> windowToPixel, Func<Point3, Point3> windowToWorld,
            Func<Point3, Point3> worldToPixel, Func<Point3, Point3> pixelToWorld)
        {
            if (worldToPixel == null || !pixelLoc.IsValid() || Count < 2)
                return -1;
            var net = GetNetTransform();
            int best = -1;
            double bestDist = double.MaxValue, bestT = 0;
            Point3 bestA = Point3.Invalid, bestB = Point3.Invalid;
            for (int i = 0; i + 1 < Count; i++)
            {
                Point3 a = net.TransformPoint(this[i]), b = net.TransformPoint(this[i + 1]);
                Point3 pa = worldToPixel(a), pb = worldToPixel(b);
                double dx = pb.X - pa.X, dy = pb.Y - pa.Y, len2 = dx * dx + dy * dy;
                double t = len2 <= 0 ? 0 : Math.Max(0, Math.Min(1, ((pixelLoc.X - pa.X) * dx + (pixelLoc.Y - pa.Y) * dy) / len2));
                double cx = pa.X + t * dx - pixelLoc.X, cy = pa.Y + t * dy - pixelLoc.Y;
                double dist = Math.Sqrt(cx * cx + cy * cy);
                Point3 edge = worldToPixel(new Point3(a.X + Radius, a.Y, a.Z));
                double limit = Math.Max(5.0, Math.Sqrt((edge.X - pa.X) * (edge.X - pa.X) + (edge.Y - pa.Y) * (edge.Y - pa.Y)));
                if (dist <= limit && dist < bestDist)
                {
                    best = i + 1;
                    bestDist = dist;
                    bestT = t;
                    bestA = a;
                    bestB = b;
                }
            }
            if (best < 0)
                return -1;
            position = new Point3(bestA.X + bestT * (bestB.X - bestA.X), bestA.Y + bestT * (bestB.Y - bestA.Y), bestA.Z + bestT * (bestB.Z - bestA.Z));
            return best;
        }

        public void RemoveControlPointAt(int index)
        {
            _intersects.RemoveAt(index);
            _geometry.RemovePointAt(index);
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var pts = _geometry.PolycylinderPoints ?? new Point3[0];
            var r = new Vector3(Radius, Radius, Radius);
            return pts.SelectMany(p => new[] { p - r, p + r });
        }
    }

    /// <summary>
    /// A polycylinder that checks its bends: a bend whose arc radius is below
    /// <see cref="MinBendRadiusRequired"/> times the tube radius breaks the minimum bend radius of
    /// the bundle. <see cref="CheckCPLines"/> finds such bends; with
    /// <see cref="BendHighlighting"/> they are shown in <see cref="HighlightCyl"/>.
    /// </summary>
    public class R3DPolycylinderBendChecking : R3DPolycylinderInterpolated
    {
        private readonly List<int> _tightBends = new List<int>();

        public R3DPolycylinderBendChecking(float radius, IRenderableParams prms) : base(radius, prms) { }

        public R3DPolycylinderBendChecking(float radius, PathInterpolationAlg algorithm, IRenderableParams prms) : base(radius, algorithm, prms) { }

        /// <summary>Minimum bend radius as a multiple of the tube radius.</summary>
        public float MinBendRadiusRequired { get; set; }

        public bool BendHighlighting { get; set; }

        /// <summary>The smallest bend radius the tube may have.</summary>
        public float MinBendRadiusPhysical => MinBendRadiusRequired * Radius;

        /// <summary>Indices of the control points whose bend is too tight (after <see cref="CheckCPLines"/>).</summary>
        public IReadOnlyList<int> TightBends => _tightBends;

        /// <summary>Whether a bend is tighter than the minimum bend radius (checked now).</summary>
        public bool HasExceededBends => !CheckCPLines();

        private R3DPolycylinderHighlight _highlightCyl;

        /// <summary>
        /// The highlight tube over the too tight bends: it follows the path from the control point
        /// before the first tight bend to the one after the last, a little thicker than the path, in
        /// the highlight colour of the path's colour. Empty when bend highlighting is off or no bend
        /// is too tight (after <see cref="CheckCPLines"/>).
        /// </summary>
        public R3DPolycylinderHighlight HighlightCyl
        {
            get
            {
                if (_highlightCyl == null)
                    _highlightCyl = new R3DPolycylinderHighlight(Radius * 1.1f, null) { Highlightable = false, Selectable = false };
                var hl = _highlightCyl;
                hl.Radius = Radius * 1.1f;
                hl.TrueColor = R3DPolycylinderHighlight.GetHighlightColor(Color);
                hl.Transform = Transform;
                while (hl.Count > 0)
                    hl.RemoveControlPointAt(hl.Count - 1);
                if (BendHighlighting && _tightBends.Count > 0)
                    for (int k = _tightBends.Min() - 1; k <= _tightBends.Max() + 1; k++)
                        hl.AddControlPoint(this[k], GetRadiusAtPoint(k), IntersectsPoint(k));
                hl.Update();
                return hl;
            }
        }

        /// <summary>
        /// Checks every inner bend against the minimum bend radius; sharp corners (a point the path
        /// must run through) are bends of radius 0. Returns true when no bend is too tight.
        /// </summary>
        public override bool CheckCPLines()
        {
            _tightBends.Clear();
            float min = MinBendRadiusPhysical;
            if (min <= 0f)
                return true;
            var pts = InterpolatedPoints;
            for (int i = 1; i < Count - 1; i++)
            {
                // A straight run through a point is no bend at all.
                Vector3 a = this[i] - this[i - 1], b = this[i + 1] - this[i];
                if (a.Length < 1e-6f || b.Length < 1e-6f)
                    continue;
                a.Normalize();
                b.Normalize();
                if (a.DotProduct(b) > 0.99999f)
                    continue;
                if (Geometry.GetEffectiveBendRadius(i) < min)
                    _tightBends.Add(i);
            }
            return _tightBends.Count == 0;
        }
    }
}
