using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A tube (a cylinder with a round hole) standing on its base centre along its own Z:
    /// <see cref="OuterRadius"/>, <see cref="InnerRadius"/> and a signed <see cref="Height"/>
    /// (negative: it grows down its Z axis).
    /// </summary>
    public class R3DTube : R3DBaseTransformRenderable
    {
        private float _outer, _inner, _height;

        public R3DTube(Point3 center, float outerRadius, float innerRadius, float height, Vector3 rotation, IRenderableParams prms) : base(prms)
        {
            Translation = center.ToVector3();
            Rotation = rotation;
            _outer = Math.Max(outerRadius, innerRadius);
            _inner = Math.Min(outerRadius, innerRadius);
            _height = height;
            Update();
        }

        public float OuterRadius => _outer;

        public float InnerRadius => _inner;

        public float Height
        {
            get => _height;
            set { _height = value; Update(); }
        }

        /// <summary>
        /// Sets both radii (in either order: the larger is the outer one); false, and nothing
        /// changes, when one is negative or they are equal (no wall).
        /// </summary>
        public bool SetRadii(float radius1, float radius2)
        {
            if (radius1 < 0f || radius2 < 0f || Math.Abs(radius1 - radius2) < 1e-6f)
                return false;
            _outer = Math.Max(radius1, radius2);
            _inner = Math.Min(radius1, radius2);
            Update();
            return true;
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new TubeGeometry { OuterRadius = _outer, InnerRadius = _inner, Height = _height });
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return new Point3(-_outer, -_outer, Math.Min(0f, _height));
            yield return new Point3(_outer, _outer, Math.Max(0f, _height));
        }
    }

    /// <summary>
    /// A closed cross section pushed along its plane's normal by a signed <see cref="Height"/>.
    /// The renderable stands at the first point of the section, turned so that the section lies
    /// in its own XY plane (the height runs along its own Z).
    /// </summary>
    public class R3DProtrusion : R3DBaseTransformRenderable
    {
        private readonly List<Point3> _section;
        private float _height;

        /// <param name="crossSection">The section's points in the parent's space.</param>
        /// <param name="rotation">Euler angles that turn the renderable's XY plane onto the section's plane.</param>
        /// <param name="origin">Where the renderable stands (a point of the section).</param>
        public R3DProtrusion(IEnumerable<Point3> crossSection, float height, Vector3 rotation, Point3 origin, IRenderableParams prms) : base(prms)
        {
            Translation = origin.ToVector3();
            Rotation = rotation;
            var toLocal = Node.Matrix.Inverse();
            _section = crossSection.Select(p => toLocal.TransformPoint(p)).ToList();
            _height = height;
            Update();
        }

        /// <summary>The cross section in the renderable's own space (its XY plane).</summary>
        public IReadOnlyList<Point3> CrossSection => _section;

        public float Height
        {
            get => _height;
            set { _height = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new ProtrusionGeometry { CrossSection = new List<Point3>(_section), Height = _height });
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var lift = new Vector3(0f, 0f, _height);
            foreach (var p in _section)
            {
                yield return p;
                yield return p + lift;
            }
        }
    }

    /// <summary>
    /// A closed cross section turned about an axis from <see cref="StartAngle"/> to
    /// <see cref="EndAngle"/> (radians). The renderable stands on the axis (at the foot of the
    /// section's centre), its own Z along the axis and its own X towards the section, so the
    /// section lies in its own XZ plane.
    /// </summary>
    public class R3DRevolvedProtrusion : R3DBaseTransformRenderable
    {
        private readonly List<Point3> _section;
        private float _start, _end;

        /// <param name="crossSection">The section's points in the parent's space.</param>
        /// <param name="axis">The axis turned about, in the parent's space.</param>
        /// <param name="rotation">Euler angles that turn the renderable's Z onto the axis and its X towards the section.</param>
        public R3DRevolvedProtrusion(IEnumerable<Point3> crossSection, float startAngle, float endAngle, Ray axis, Vector3 rotation, IRenderableParams prms) : base(prms)
        {
            var points = crossSection.ToList();
            Translation = Math3D.ProjectPointToRay(MathLib.Extensions.PointListExtension.Average(points), axis).ToVector3();
            Rotation = rotation;
            var toLocal = Node.Matrix.Inverse();
            _section = points.Select(p => toLocal.TransformPoint(p)).ToList();
            _start = startAngle;
            _end = endAngle;
            Update();
        }

        /// <summary>The cross section in the renderable's own space (its XZ plane).</summary>
        public IReadOnlyList<Point3> CrossSection => _section;

        public float StartAngle
        {
            get => _start;
            set { _start = value; Update(); }
        }

        public float EndAngle
        {
            get => _end;
            set { _end = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new RevProtrusionGeometry { CrossSection = new List<Point3>(_section), StartAngle = _start, EndAngle = _end });
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            // The section's points turned to the start, the end and each quarter turn between.
            float from = Math.Min(_start, _end), to = Math.Max(_start, _end);
            var angles = new List<float> { from, to };
            for (double q = Math.Ceiling(from / (Math.PI / 2)) * (Math.PI / 2); q < to; q += Math.PI / 2)
                angles.Add((float)q);
            foreach (var p in _section)
            {
                float r = (float)Math.Sqrt(p.X * p.X + p.Y * p.Y);
                foreach (var a in angles)
                    yield return new Point3(r * (float)Math.Cos(a), r * (float)Math.Sin(a), p.Z);
            }
        }
    }
}
