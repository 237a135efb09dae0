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
    }

    /// <summary>The meta geometry of a part, by kind.</summary>
    public interface IMetaGeometryData
    {
        Dictionary<MetaGeometryType, List<IMetaGeometry>> Geometries { get; }
    }

    /// <summary>A renderable that has meta geometry.</summary>
    public interface IMetaGeometryProvider
    {
        IMetaGeometryData MetaGeometry { get; }
    }

    /// <summary>Lines drawn a fixed number of pixels wide that show meta geometry.</summary>
    public class MetaPolylineGeometry : Geometry1, IWindowFixedLineGeometry
    {
        public MetaPolylineGeometry() { }

        public MetaPolylineGeometry(IEnumerable<Point3> points)
        {
            Points = points.ToArray();
        }

        public Point3[] Points { get; set; } = new Point3[0];

        public float LineWidth { get; set; } = 1f;

        public override void Write(BinaryWriter w)
        {
            w.Write(LineWidth);
            w.Write(Points.Length);
            foreach (var p in Points)
            {
                w.Write(p.X);
                w.Write(p.Y);
                w.Write(p.Z);
            }
        }

        public override void Read(BinaryReader r)
        {
            LineWidth = r.ReadSingle();
            Points = new Point3[r.ReadInt32()];
            for (int i = 0; i < Points.Length; i++)
                Points[i] = new Point3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
        }
    }

    /// <summary>Base of the meta geometries: makes the showing geometry once.</summary>
    public abstract class MetaGeometryBase : IMetaGeometry
    {
        private Geometry1 _geometry;

        public abstract MetaGeometryType MetaType { get; }

        public Geometry1 ToGeometry() => _geometry ?? (_geometry = CreateGeometry());

        protected abstract Geometry1 CreateGeometry();

        /// <summary>Points round a circle of <paramref name="radius"/> about <paramref name="normal"/> from angle a0 to a1 (radians).</summary>
        protected static IEnumerable<Point3> CirclePoints(Point3 center, Vector3 normal, float radius, double a0, double a1)
        {
            var n = normal.Length > 1e-9f ? normal.Normalized() : Vector3.UnitZ;
            var u = Math.Abs(n.DotProduct(Vector3.UnitX)) < 0.9f ? Vector3.Cross(n, Vector3.UnitX).Normalized() : Vector3.Cross(n, Vector3.UnitY).Normalized();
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

        protected override Geometry1 CreateGeometry() => new MetaPolylineGeometry(new[] { A, B });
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

        protected override Geometry1 CreateGeometry() => new MetaPolylineGeometry(CirclePoints(Center, Normal, Radius, 0, 2 * Math.PI));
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

        protected override Geometry1 CreateGeometry() => new MetaPolylineGeometry(CirclePoints(Center, Normal, Radius, StartAngle, EndAngle));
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

        public override MetaGeometryType MetaType => MetaGeometryType.CoordSystem;

        protected override Geometry1 CreateGeometry()
        {
            var o = Origin;
            return new MetaPolylineGeometry(new[]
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

    /// <summary>The meta geometry of a part, by kind (what <see cref="IMetaGeometryProvider.MetaGeometry"/> gives).</summary>
    public class MetaGeometryData : IMetaGeometryData
    {
        public Dictionary<MetaGeometryType, List<IMetaGeometry>> Geometries { get; } = new Dictionary<MetaGeometryType, List<IMetaGeometry>>();

        /// <summary>Adds <paramref name="metaGeometry"/> under its kind.</summary>
        public void Add(IMetaGeometry metaGeometry)
        {
            if (!Geometries.TryGetValue(metaGeometry.MetaType, out var list))
                Geometries[metaGeometry.MetaType] = list = new List<IMetaGeometry>();
            list.Add(metaGeometry);
        }
    }
}
