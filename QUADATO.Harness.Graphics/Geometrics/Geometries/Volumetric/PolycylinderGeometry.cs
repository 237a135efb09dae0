using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Core;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric
{
    /// <summary>
    /// Break angle of bend interpolation for a render quality: the better the quality, the finer
    /// the arcs (from 30 degrees at quality 0 down to 5 degrees at quality 1).
    /// </summary>
    public static class PolycylinderInterpolation
    {
        public static float GetBreakAngle(float quality)
        {
            quality = Math.Max(0f, Math.Min(1f, quality));
            return (float)((30.0 - 25.0 * quality) * Math.PI / 180.0);
        }
    }

    /// <summary>
    /// A tube of one radius along a path of control points. Each control point carries a bend
    /// radius: at an inner point with a bend radius above zero the path runs along an arc tangent to
    /// both neighbouring segments; -1 (or 0) keeps a sharp corner through the point.
    /// <see cref="PolycylinderPoints"/> holds the resulting centre line; lengths are measured on it.
    /// </summary>
    public abstract class PolycylinderGeometryBase : Geometry1
    {
        private readonly List<Point3> _points = new List<Point3>();
        private readonly List<float> _bendRadii = new List<float>();
        private bool _dirty = true;
        private float _interpolatedAngle = float.NaN;
        private Point3[] _polyPoints;
        private int[] _cpIndices;
        private float[] _effRadii;

        protected PolycylinderGeometryBase() { }

        protected PolycylinderGeometryBase(float radius)
        {
            Radius = radius;
        }

        /// <summary>Radius of the tube (the bundle radius).</summary>
        public float Radius { get; set; }

        /// <summary>Whether inner points are rounded by their bend radius.</summary>
        protected abstract bool RoundsBends { get; }

        public int Count => _points.Count;

        /// <summary>
        /// The control points with their bend radii (a copy); setting it replaces every point at once
        /// (the material preview hands its tube over this way).
        /// </summary>
        public List<PolycylinderPoint> ControlPoints
        {
            get => _points.Select((p, i) => (PolycylinderPoint)new PolycylinderControlPoint(p, _bendRadii[i] >= 0f, _bendRadii[i])).ToList();
            set
            {
                _points.Clear();
                _bendRadii.Clear();
                foreach (var p in value ?? new List<PolycylinderPoint>())
                {
                    _points.Add(p.Position);
                    _bendRadii.Add(p.BendRadius);
                }
                SetAllPointsDirty();
            }
        }

        /// <summary>The control points (as points with coordinates).</summary>
        public IEnumerable<IPoint3> ControlPointList => _points.Cast<IPoint3>();

        public Point3 this[int index]
        {
            get => _points[index];
            set { _points[index] = value; SetAllPointsDirty(); }
        }

        /// <summary>The centre line after interpolation (null until interpolated).</summary>
        public Point3[] PolycylinderPoints
        {
            get
            {
                if (_dirty)
                    Interpolate(float.IsNaN(_interpolatedAngle) ? PolycylinderInterpolation.GetBreakAngle(Quality) : _interpolatedAngle);
                return _polyPoints;
            }
        }

        public float GetBendRadius(int index) => _bendRadii[index];

        public void SetBendRadius(int index, float radius)
        {
            _bendRadii[index] = radius;
            SetAllPointsDirty();
        }

        public void AddPoint(Point3 p, float bendRadius)
        {
            _points.Add(p);
            _bendRadii.Add(bendRadius);
            SetAllPointsDirty();
        }

        public void InsertPoint(int index, Point3 p, float bendRadius)
        {
            _points.Insert(index, p);
            _bendRadii.Insert(index, bendRadius);
            SetAllPointsDirty();
        }

        public void RemovePointAt(int index)
        {
            _points.RemoveAt(index);
            _bendRadii.RemoveAt(index);
            SetAllPointsDirty();
        }

        public void ClearPoints()
        {
            _points.Clear();
            _bendRadii.Clear();
            SetAllPointsDirty();
        }

        /// <summary>
        /// Marks the centre line for recomputation (after a point, radius or quality changes).
        /// </summary>
        public void SetAllPointsDirty()
        {
            _dirty = true;
            RaisePropertyChanged(nameof(PolycylinderPoints));
        }

        public static void InterpolatePolycylinder(PolycylinderGeometryBase pc, float breakAngle)
        {
            if (pc._dirty || pc._interpolatedAngle != breakAngle)
                pc.Interpolate(breakAngle);
        }

        /// <summary>
        /// Radius of the bend arc the centre line runs along at control point i (0 for a sharp
        /// corner or an end point); smaller than the point's bend radius where the segments were
        /// too short for it.
        /// </summary>
        public float GetEffectiveBendRadius(int controlPointIndex)
        {
            var _ = PolycylinderPoints;
            return _effRadii[controlPointIndex];
        }

        /// <summary>Index in <see cref="PolycylinderPoints"/> that stands for control point i.</summary>
        public int GetInterpolatedIndex(int controlPointIndex)
        {
            var _ = PolycylinderPoints;
            return _cpIndices[controlPointIndex];
        }

        /// <summary>Centre line points from control point i to the next one.</summary>
        public Point3[] GetInterpolatedPoints(int controlPointIndex)
        {
            var pts = PolycylinderPoints;
            int from = _cpIndices[controlPointIndex];
            int to = controlPointIndex + 1 < _cpIndices.Length ? _cpIndices[controlPointIndex + 1] : from;
            return pts.Skip(from).Take(to - from + 1).ToArray();
        }

        /// <summary>Length of the whole centre line.</summary>
        public float Length
        {
            get
            {
                var pts = PolycylinderPoints;
                return pts == null ? 0f : PathLength(pts, 0, pts.Length - 1);
            }
        }

        /// <summary>
        /// Length along the centre line between the places of control points i and j (in either
        /// order).
        /// </summary>
        public float GetPointDistance(int i, int j)
        {
            var pts = PolycylinderPoints;
            if (pts == null || _points.Count == 0)
                return 0f;
            int a = _cpIndices[Math.Min(i, j)], b = _cpIndices[Math.Max(i, j)];
            return PathLength(pts, a, b);
        }

        private static float PathLength(Point3[] pts, int from, int to)
        {
            double len = 0.0;
            for (int k = from; k < to; k++)
                len += pts[k].DistanceTo(pts[k + 1]);
            return (float)len;
        }

        private void Interpolate(float breakAngle)
        {
            _interpolatedAngle = breakAngle;
            _dirty = false;
            var result = new List<Point3>();
            _cpIndices = new int[_points.Count];
            _effRadii = new float[_points.Count];
            for (int i = 0; i < _points.Count; i++)
            {
                float r = _bendRadii[i];
                bool inner = i > 0 && i < _points.Count - 1;
                if (!RoundsBends || !inner || r <= 0f || !AddArc(result, i, r, breakAngle))
                {
                    _cpIndices[i] = result.Count;
                    result.Add(_points[i]);
                }
            }
            _polyPoints = result.ToArray();
        }

        /// <summary>
        /// Adds the bend arc at inner point i; its middle point stands for the control point.
        /// Returns false for a straight or degenerate corner (the point is then kept as is).
        /// </summary>
        private bool AddArc(List<Point3> result, int i, float r, float breakAngle)
        {
            Point3 p = _points[i];
            Vector3 u = _points[i - 1] - p, v = _points[i + 1] - p;
            float lu = u.Length, lv = v.Length;
            if (lu < 1e-6f || lv < 1e-6f)
                return false;
            u = u / lu;
            v = v / lv;
            double alpha = Math.Acos(Math.Max(-1.0, Math.Min(1.0, u.DotProduct(v))));
            if (alpha > Math.PI - 1e-4 || alpha < 1e-4)
                return false;
            // Tangent distance of a fillet of radius r in a corner of angle alpha; it may use at
            // most half of each neighbouring segment, the radius shrinks to fit.
            double t = r / Math.Tan(alpha / 2);
            double tMax = Math.Min(lu, lv) / 2;
            if (t > tMax)
                t = tMax;
            double rEff = t * Math.Tan(alpha / 2);
            _effRadii[i] = (float)rEff;
            Vector3 bis = u + v;
            bis.Normalize();
            Point3 center = p + bis * (float)(rEff / Math.Sin(alpha / 2));
            Point3 start = p + u * (float)t, end = p + v * (float)t;
            double sweep = Math.PI - alpha;
            int steps = Math.Max(2, (int)Math.Ceiling(sweep / breakAngle));
            if (steps % 2 == 1)
                steps++;
            Vector3 a = start - center, b = end - center;
            for (int k = 0; k <= steps; k++)
            {
                double f = (double)k / steps;
                // Spherical interpolation between the two radius vectors.
                double s0 = Math.Sin((1 - f) * sweep) / Math.Sin(sweep), s1 = Math.Sin(f * sweep) / Math.Sin(sweep);
                Point3 q = center + a * (float)s0 + b * (float)s1;
                if (k == steps / 2)
                    _cpIndices[i] = result.Count;
                result.Add(q);
            }
            return true;
        }

        public override void Write(BinaryWriter w)
        {
            w.Write(Radius);
            w.Write(_points.Count);
            for (int i = 0; i < _points.Count; i++)
            {
                w.Write(_points[i].X);
                w.Write(_points[i].Y);
                w.Write(_points[i].Z);
                w.Write(_bendRadii[i]);
            }
        }

        public override void Read(BinaryReader r)
        {
            Radius = r.ReadSingle();
            ClearPoints();
            int n = r.ReadInt32();
            for (int i = 0; i < n; i++)
                AddPoint(new Point3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle()), r.ReadSingle());
        }
    }

    /// <summary>A polycylinder with sharp corners at every point.</summary>
    public class PolycylinderGeometry : PolycylinderGeometryBase
    {
        public PolycylinderGeometry() { }

        public PolycylinderGeometry(float radius) : base(radius) { }

        protected override bool RoundsBends => false;
    }

    /// <summary>A polycylinder whose inner points are rounded by their bend radius.</summary>
    public class PolycylinderGeometryInterpolated : PolycylinderGeometryBase
    {
        public PolycylinderGeometryInterpolated() { }

        public PolycylinderGeometryInterpolated(float radius) : base(radius) { }

        protected override bool RoundsBends => true;

        /// <summary>How the path's owner computes the bend radii (kept for the owner; the bends are drawn as arcs).</summary>
        public PathInterpolationAlg Algorithm { get; set; }
    }

    /// <summary>A point of a polycylinder's centre line with the bend radius there, as callers hand points over.</summary>
    public abstract class PolycylinderPoint
    {
        protected PolycylinderPoint(Point3 position, float bendRadius)
        {
            Position = position;
            BendRadius = bendRadius;
        }

        public Point3 Position { get; }

        /// <summary>Radius the bend at the point is rounded by; -1: the centre line runs through the point.</summary>
        public float BendRadius { get; }
    }

    /// <summary>
    /// A control point of a polycylinder: <paramref name="rounded"/> ones round their bend by
    /// <paramref name="bendRadius"/>, others let the centre line run through them (bend radius -1).
    /// </summary>
    public class PolycylinderControlPoint : PolycylinderPoint
    {
        public PolycylinderControlPoint(Point3 position, bool rounded, float bendRadius) : base(position, rounded ? bendRadius : -1f)
        {
        }
    }
}
