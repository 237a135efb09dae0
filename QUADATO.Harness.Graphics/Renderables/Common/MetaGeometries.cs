using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Base;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Graphics.Renderables.Common
{
    /// <summary>Kinds of meta geometry (the construction geometry of a part that placing snaps to).</summary>
    public enum MetaGeometryType
    {
        Point,
        Line,
        Arc,
        Circle,
        Vector,
        CoordSystem
    }

    /// <summary>
    /// A piece of a part's meta geometry (points, edges, circles and coordinate systems a placed
    /// part can snap to), in the part's own space; <see cref="ToGeometry"/> is the geometry that
    /// shows it (always the same object, so its look can be changed where it is shown).
    /// </summary>
    public interface IMetaGeometry
    {
        MetaGeometryType MetaType { get; }

        Geometry1 ToGeometry();

        /// <summary>How far <paramref name="point"/> is from the meta geometry placed by <paramref name="transform"/>.</summary>
        float GetDistanceFrom(Matrix4 transform, Point3 point);
    }

    /// <summary>
    /// The meta geometry of a part, by the plane (in the part's space) of the face it lies on;
    /// what lies on no face stands under <see cref="Plane.Invalid"/>.
    /// </summary>
    public interface IMetaGeometryData
    {
        Dictionary<Plane, List<IMetaGeometry>> Geometries { get; }
    }

    /// <summary>Meta geometry that is not tied to faces: it names the plane to place on itself.</summary>
    public interface IMetaCustomPlaneData : IMetaGeometryData
    {
        /// <summary>The plane (world space) to place on for a point of the view, the part placed by <paramref name="transform"/>.</summary>
        Plane GetCustomPlane(Matrix4 transform, Point3 worldPoint, QUADATO.Harness.Core.Graphicals.CameraBase camera);
    }

    /// <summary>Distances to meta geometry and the points of it nearest to a point.</summary>
    public static class MetaGeomUtil
    {
        public static float GetDistanceFrom(IMetaGeometry metaGeometry, Matrix4 transform, Point3 point) =>
            metaGeometry?.GetDistanceFrom(transform, point) ?? float.MaxValue;

        /// <summary>
        /// The distance of <paramref name="point"/> from the arc placed by <paramref name="transform"/>.
        /// <paramref name="projectionDirection"/> gets the way from the arc's centre to the point laid onto the arc's
        /// plane, <paramref name="projectionPoint"/> the point of the arc's circle that way; <paramref name="valid"/>
        /// tells whether that point lies on the arc (not before its start or past its end).
        /// </summary>
        public static float GetDistanceFrom(MetaArc arc, Matrix4 transform, Point3 point, ref bool valid, ref Vector3 projectionDirection, ref Point3 projectionPoint)
        {
            var center = transform.TransformPoint(arc.Center);
            var normal = transform.TransformVector(arc.Normal).Normalized();
            var onPlane = new Plane(center, normal).Project(point);
            projectionDirection = onPlane - center;
            float radius = transform.TransformVector(MetaGeometryBase.Across(arc.Normal) * arc.Radius).Length;
            valid = projectionDirection.Length > 1e-9f && arc.ContainsDirection(transform.Inverse().TransformVector(projectionDirection));
            projectionPoint = valid ? center + projectionDirection.Normalized() * radius : Point3.Invalid;
            return arc.GetDistanceFrom(transform, point);
        }

        /// <summary>
        /// The distance of <paramref name="point"/> from the circle placed by <paramref name="transform"/>;
        /// <paramref name="onAxis"/> tells whether the point lies on the circle's axis (it names no point of the circle then).
        /// </summary>
        public static float GetDistanceFrom(MetaCircle circle, Matrix4 transform, Point3 point, out bool onAxis)
        {
            var center = transform.TransformPoint(circle.Center);
            var normal = transform.TransformVector(circle.Normal).Normalized();
            onAxis = (new Plane(center, normal).Project(point) - center).Length <= MathLib.Utils.MathUtils.Epsilon;
            return circle.GetDistanceFrom(transform, point);
        }
    }

    /// <summary>A renderable that has meta geometry.</summary>
    public interface IMetaGeometryProvider
    {
        IMetaGeometryData MetaGeometry { get; }
    }

    /// <summary>Base of the meta geometries: makes the showing geometry once.</summary>
    public abstract class MetaGeometryBase : IMetaGeometry
    {
        private Geometry1 _geometry;

        public abstract MetaGeometryType MetaType { get; }

        public Geometry1 ToGeometry() => _geometry ?? (_geometry = CreateGeometry());

        /// <summary>Lines through <paramref name="points"/> drawn a fixed number of pixels wide (the kind the graphics plug-in draws).</summary>
        protected static Geometry1 Polyline(IEnumerable<Point3> points) =>
            new Geometrics.Geometries.Flat.PolylineFlatGeometryFixed { Points = points.ToList() };

        protected abstract Geometry1 CreateGeometry();

        public abstract float GetDistanceFrom(Matrix4 transform, Point3 point);

        /// <summary>A unit vector across <paramref name="normal"/> (the start of the angles of circles about it).</summary>
        internal static Vector3 Across(Vector3 normal)
        {
            var n = normal.Length > 1e-9f ? normal.Normalized() : Vector3.UnitZ;
            return Math.Abs(n.DotProduct(Vector3.UnitX)) < 0.9f ? Vector3.Cross(n, Vector3.UnitX).Normalized() : Vector3.Cross(n, Vector3.UnitY).Normalized();
        }

        /// <summary>The distance of <paramref name="p"/> from the segment a-b.</summary>
        protected static float SegmentDistance(Point3 a, Point3 b, Point3 p)
        {
            Vector3 d = b - a;
            float len2 = Vector3.Dot(d, d);
            float t = len2 <= 0f ? 0f : Math.Max(0f, Math.Min(1f, Vector3.Dot(p - a, d) / len2));
            return (a + d * t).DistanceTo(p);
        }

        /// <summary>Points round a circle of <paramref name="radius"/> about <paramref name="normal"/> from angle a0 to a1 (radians).</summary>
        protected static IEnumerable<Point3> CirclePoints(Point3 center, Vector3 normal, float radius, double a0, double a1)
        {
            var n = normal.Length > 1e-9f ? normal.Normalized() : Vector3.UnitZ;
            var u = Across(n);
            var v = Vector3.Cross(n, u);
            const int segments = 32;
            for (int i = 0; i <= segments; i++)
            {
                double a = a0 + (a1 - a0) * i / segments;
                yield return center + u * (radius * (float)Math.Cos(a)) + v * (radius * (float)Math.Sin(a));
            }
        }
    }

    public class MetaPoint : MetaGeometryBase
    {
        public MetaPoint(Point3 point)
        {
            Point = point;
        }

        public Point3 Point { get; }

        public override MetaGeometryType MetaType => MetaGeometryType.Point;

        protected override Geometry1 CreateGeometry() => new SphereGeometry(Point, 0f);

        public override float GetDistanceFrom(Matrix4 transform, Point3 point) => transform.TransformPoint(Point).DistanceTo(point);
    }

    /// <summary>A straight edge from <see cref="A"/> to <see cref="B"/>.</summary>
    public class MetaLine : MetaGeometryBase
    {
        public MetaLine(Point3 a, Point3 b)
        {
            A = a;
            B = b;
        }

        public Point3 A { get; }

        public Point3 B { get; }

        public float Length => A.DistanceTo(B);

        public override MetaGeometryType MetaType => MetaGeometryType.Line;

        protected override Geometry1 CreateGeometry() => Polyline(new[] { A, B });

        public override float GetDistanceFrom(Matrix4 transform, Point3 point) => SegmentDistance(transform.TransformPoint(A), transform.TransformPoint(B), point);
    }

    /// <summary>A circle round <see cref="Center"/> in the plane of <see cref="Normal"/>.</summary>
    public class MetaCircle : MetaGeometryBase
    {
        public MetaCircle(Point3 center, Vector3 normal, float radius)
        {
            Center = center;
            Normal = normal;
            Radius = radius;
        }

        public Point3 Center { get; }

        public Vector3 Normal { get; }

        public float Radius { get; }

        public override MetaGeometryType MetaType => MetaGeometryType.Circle;

        protected override Geometry1 CreateGeometry() => Polyline(CirclePoints(Center, Normal, Radius, 0, 2 * Math.PI));

        /// <summary>Whether the way <paramref name="direction"/> (in the circle's own space) from the centre meets the circle (always; an arc only within its angles).</summary>
        public virtual bool ContainsDirection(Vector3 direction) => true;

        /// <summary>The angle (radians, 0..2pi) of <paramref name="direction"/> about the normal, as the circle's points are laid out.</summary>
        protected float AngleOf(Vector3 direction)
        {
            var n = Normal.Length > 1e-9f ? Normal.Normalized() : Vector3.UnitZ;
            var u = Across(n);
            var v = Vector3.Cross(n, u);
            double a = Math.Atan2(direction.DotProduct(v), direction.DotProduct(u));
            return (float)(a < 0 ? a + 2 * Math.PI : a);
        }

        public override float GetDistanceFrom(Matrix4 transform, Point3 point)
        {
            // Measured in the circle's own space: the nearest point of the circle (of the arc) to the point.
            var local = transform.Inverse().TransformPoint(point);
            var n = Normal.Length > 1e-9f ? Normal.Normalized() : Vector3.UnitZ;
            var radial = (local - Center) - n * (local - Center).DotProduct(n);
            Point3 nearest;
            if (radial.Length > 1e-9f && ContainsDirection(radial))
                nearest = Center + radial.Normalized() * Radius;
            else
                nearest = radial.Length > 1e-9f ? NearestEnd(local) : Center + Across(n) * Radius;
            return transform.TransformPoint(nearest).DistanceTo(point);
        }

        /// <summary>The end of the arc nearest to <paramref name="local"/> (a circle has none: its start point).</summary>
        protected virtual Point3 NearestEnd(Point3 local) => Center + Across(Normal) * Radius;
    }

    /// <summary>An arc of a circle from <see cref="StartAngle"/> to <see cref="EndAngle"/> (radians).</summary>
    public class MetaArc : MetaCircle
    {
        public MetaArc(Point3 center, Vector3 normal, float radius, float startAngle, float endAngle) : base(center, normal, radius)
        {
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public float StartAngle { get; }

        public float EndAngle { get; }

        public override MetaGeometryType MetaType => MetaGeometryType.Arc;

        protected override Geometry1 CreateGeometry() => Polyline(CirclePoints(Center, Normal, Radius, StartAngle, EndAngle));

        public override bool ContainsDirection(Vector3 direction)
        {
            double span = EndAngle - StartAngle;
            if (Math.Abs(span) >= 2 * Math.PI)
                return true;
            double from = Math.Min(StartAngle, EndAngle), a = AngleOf(direction);
            double rel = (a - from) % (2 * Math.PI);
            if (rel < 0)
                rel += 2 * Math.PI;
            return rel <= Math.Abs(span);
        }

        protected override Point3 NearestEnd(Point3 local)
        {
            var ends = CirclePoints(Center, Normal, Radius, StartAngle, EndAngle).ToList();
            var first = ends.First();
            var last = ends.Last();
            return first.DistanceTo(local) <= last.DistanceTo(local) ? first : last;
        }
    }

    /// <summary>A coordinate system (its placement matrix); shown as its three unit axes.</summary>
    public class MetaCoordSystem : MetaGeometryBase
    {
        public MetaCoordSystem(Matrix4 matrix)
        {
            Matrix = matrix;
        }

        public Matrix4 Matrix { get; }

        public Point3 Origin => Matrix.TransformPoint(Point3.Zero);

        /// <summary>The coordinate system's origin (the point placing snaps to).</summary>
        public Point3 Point => Origin;

        public override float GetDistanceFrom(Matrix4 transform, Point3 point) => transform.TransformPoint(Origin).DistanceTo(point);

        public override MetaGeometryType MetaType => MetaGeometryType.CoordSystem;

        protected override Geometry1 CreateGeometry()
        {
            var o = Origin;
            return Polyline(new[]
            {
                Matrix.TransformPoint(new Point3(1, 0, 0)), o, Matrix.TransformPoint(new Point3(0, 1, 0)), o, Matrix.TransformPoint(new Point3(0, 0, 1))
            });
        }
    }

    /// <summary>
    /// Shows meta geometries in a view (in the view's meta geometry layer), placed by its transform;
    /// <see cref="Plane"/> is the plane they were taken in (invalid when placed by the transform only).
    /// </summary>
    public class MetaGeometryRenderable : BaseRenderable_New, IRenderableLink
    {
        /// <summary>The renderable whose meta geometries are shown.</summary>
        public IRenderable Link { get; set; }

        /// <summary>Shows <paramref name="metaGeometry"/> too.</summary>
        public void AddMetageometry(IMetaGeometry metaGeometry) => AddMetageometries(new List<IMetaGeometry> { metaGeometry });

        private readonly List<IMetaGeometry> _metaGeometries = new List<IMetaGeometry>();

        public MetaGeometryRenderable(IGraphicsControl view, Plane plane) : base(view?.LoadingContext)
        {
            View = view;
            Plane = plane;
        }

        public IGraphicsControl View { get; }

        public Plane Plane { get; }

        public IEnumerable<IMetaGeometry> MetaGeometries => _metaGeometries;

        /// <summary>Shows <paramref name="metaGeometries"/> too.</summary>
        public void AddMetageometries(List<IMetaGeometry> metaGeometries)
        {
            foreach (var mg in metaGeometries ?? new List<IMetaGeometry>())
            {
                if (mg == null || _metaGeometries.Contains(mg))
                    continue;
                _metaGeometries.Add(mg);
                Node.Add(mg.ToGeometry());
            }
        }

        /// <summary>Stops showing <paramref name="metaGeometry"/>.</summary>
        public void RemoveMetageometry(IMetaGeometry metaGeometry)
        {
            if (_metaGeometries.Remove(metaGeometry))
                Node.Remove(metaGeometry.ToGeometry());
        }
    }
}

namespace QUADATO.Harness.Graphics.Geometrics.MetaGeometries
{
    using QUADATO.Harness.Graphics.Renderables.Common;

    /// <summary>The meta geometry of a part, by face plane (what <see cref="IMetaGeometryProvider.MetaGeometry"/> gives).</summary>
    public class MetaGeometryData : IMetaGeometryData
    {
        public Dictionary<Plane, List<IMetaGeometry>> Geometries { get; } = new Dictionary<Plane, List<IMetaGeometry>>();

        /// <summary>Adds <paramref name="metaGeometry"/> as lying on no face (under <see cref="Plane.Invalid"/>).</summary>
        public void Add(IMetaGeometry metaGeometry) => Add(Plane.Invalid, metaGeometry);

        /// <summary>Adds <paramref name="metaGeometry"/> as lying on the face of <paramref name="plane"/>.</summary>
        public void Add(Plane plane, IMetaGeometry metaGeometry)
        {
            if (!Geometries.TryGetValue(plane, out var list))
                Geometries[plane] = list = new List<IMetaGeometry>();
            list.Add(metaGeometry);
        }
    }
}
