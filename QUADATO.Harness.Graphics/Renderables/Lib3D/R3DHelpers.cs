using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A renderable of imported geometry that names the point its manipulators stand at (world space).</summary>
    public interface IR3DImportedGeometry
    {
        Vector3 ManipulatorOrigin { get; }
    }

    /// <summary>
    /// A plain 3D renderable placed by its transform, with nothing drawn of its own: the renderable of
    /// an assembly node (its children are drawn), turned and moved about <see cref="ManipulatorOrigin"/>.
    /// </summary>
    public class R3DBaseTransformRenderableImpl : R3DBaseTransformRenderable, IR3DImportedGeometry
    {
        public R3DBaseTransformRenderableImpl(IRenderableParams prms) : base(prms) { }

        /// <summary>Where the manipulators of the renderable stand (world space; the net origin until set).</summary>
        public Vector3 ManipulatorOrigin
        {
            get => _manipulatorOrigin ?? NetOrigin.ToVector3();
            set => _manipulatorOrigin = value;
        }

        private Vector3? _manipulatorOrigin;
    }

    /// <summary>A flat rectangular panel of <see cref="Width"/> by <see cref="Height"/> from its origin in its own XY plane.</summary>
    public class Panel : R3DBaseTransformRenderable
    {
        private float _width, _height;

        public Panel(float width, float height, IRenderableParams prms) : base(prms)
        {
            _width = width;
            _height = height;
            Update();
        }

        public float Width
        {
            get => _width;
            set { _width = value; Update(); }
        }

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
            Node.Add(new PlanePointGeometry { A = Point3.Zero, B = new Point3(_width, 0f, 0f), C = new Point3(_width, _height, 0f), D = new Point3(0f, _height, 0f) });
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            yield return new Point3(_width, _height, 0f);
        }
    }

    /// <summary>
    /// A label drawn in the window space of a view: <see cref="Text"/> at <see cref="TextPosition"/> in a box
    /// of <see cref="BackgroundColor"/> (border <see cref="BorderWidth"/>), with a leader line of
    /// <see cref="LineColor"/> and <see cref="LineWidth"/> to <see cref="Target"/> (relative to the text).
    /// The plug-in that draws it reports the box the text takes (<see cref="BoundingBoxLocalAnnotation"/>).
    /// </summary>
    public class R3DWindowAnnotation : R3DBaseTransformRenderable
    {
        private readonly WindowAnnotationGeometry _geometry = new WindowAnnotationGeometry();

        public R3DWindowAnnotation(string text, Point3 position, IRenderableParams prms) : base(prms)
        {
            _geometry.Text = text ?? string.Empty;
            _geometry.Target = Point3.Zero;
            Translation = position.ToVector3();
            Update();
        }

        public string Text
        {
            get => _geometry.Text;
            set { _geometry.Text = value ?? string.Empty; Update(); }
        }

        /// <summary>Where the text stands (window space).</summary>
        public Point3 TextPosition
        {
            get => Translation.ToPoint3();
            set => Translation = value.ToVector3();
        }

        /// <summary>The point the leader line runs to, relative to <see cref="TextPosition"/>.</summary>
        public Point3 Target
        {
            get => _geometry.Target;
            set { _geometry.Target = value; Update(); }
        }

        public FlexColor TextColor { get; set; } = FlexColor.Black;

        public FlexColor BackgroundColor { get; set; } = FlexColor.White;

        public FlexColor LineColor { get; set; } = FlexColor.Black;

        public float LineWidth { get; set; } = 1f;

        public float BorderWidth { get; set; } = 1f;

        /// <summary>The box the text took when last drawn, relative to <see cref="TextPosition"/> (invalid until drawn).</summary>
        public Box BoundingBoxLocalAnnotation => _geometry.BoundingBox;

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(_geometry);
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
            if (_geometry.Target.IsValid())
                yield return _geometry.Target;
        }
    }

    /// <summary>Where two objects of a design run into each other: the polylines of their intersection, drawn in a colour.</summary>
    public class R3DCollisionHighlight : R3DBaseTransformRenderable
    {
        private readonly List<Point3List> _polylines;

        public R3DCollisionHighlight(Point3ListList intersection, FlexColor color, IRenderableParams prms) : base(prms)
        {
            _polylines = intersection?.Where(l => l != null).ToList() ?? new List<Point3List>();
            Color = color;
            Selectable = false;
            TreeNodeVisible = false;
            Update();
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            foreach (var line in _polylines)
                for (int i = 0; i + 1 < line.Count; i++)
                    Node.Add(new Line3DGeometry(line[i], line[i + 1]));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _polylines.SelectMany(l => l);

        /// <summary>
        /// The polylines grouped by touch: polylines that share a point (or touch through others) come in one
        /// group, in the order their first polyline came; each group is one place of collision.
        /// </summary>
        public static IEnumerable<Point3ListList> MergeIntersectionPolylines(IEnumerable<Point3List> polylines)
        {
            var lines = polylines.Where(l => l != null && l.Count > 0).ToList();
            var group = Enumerable.Range(0, lines.Count).ToArray();
            int Root(int i)
            {
                while (group[i] != i)
                    i = group[i] = group[group[i]];
                return i;
            }
            for (int i = 0; i < lines.Count; i++)
                for (int j = i + 1; j < lines.Count; j++)
                    if (Root(i) != Root(j) && Touch(lines[i], lines[j]))
                        group[Math.Max(Root(i), Root(j))] = Math.Min(Root(i), Root(j));
            return Enumerable.Range(0, lines.Count).GroupBy(Root).Select(g =>
            {
                var merged = new Point3ListList();
                merged.AddRange(g.Select(i => lines[i]));
                return merged;
            }).ToList();
        }

        private static bool Touch(Point3List a, Point3List b) => a.Any(p => b.Any(q => p.EqualsWithEps(q)));
    }

    /// <summary>
    /// A sleeve round a stretch of a flat (ribbon) cable: for each run of cable sections (<see cref="PathPoints"/>)
    /// the four sides of the box they span, drawn in <see cref="TrueColor"/>.
    /// </summary>
    public class R3DFlatPathHighlightSleeve : R3DBaseTransformRenderable
    {
        private List<List<FlatPoint>> _runs = new List<List<FlatPoint>>();

        public R3DFlatPathHighlightSleeve(FlexColor color, IRenderableParams prms) : base(prms)
        {
            Color = color;
        }

        public FlexColor TrueColor
        {
            get => Color;
            set => Color = value;
        }

        /// <summary>The runs of sections the sleeve covers.</summary>
        public IEnumerable<List<FlatPoint>> PathPoints
        {
            get => _runs;
            set
            {
                _runs = value?.Where(r => r != null).Select(r => r.ToList()).ToList() ?? new List<List<FlatPoint>>();
                Update();
            }
        }

        /// <summary>The four corners of a section: across its width and height, going round.</summary>
        private static Point3[] Corners(FlatPoint p)
        {
            var normal = p.Orientation.Normal.Normalized();
            var across = Vector3.Cross(normal, p.Orientation.Direction).Normalized();
            Vector3 w = across * (p.Width / 2f), h = normal * (p.Height / 2f);
            return new[] { p.Center + w + h, p.Center - w + h, p.Center - w - h, p.Center + w - h };
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            foreach (var run in _runs.Where(r => r.Count > 1))
            {
                var corners = run.Select(Corners).ToList();
                for (int side = 0; side < 4; side++)
                {
                    int next = (side + 1) % 4;
                    Node.Add(new TriangleStripGeometry { Vertices = corners.SelectMany(c => new[] { c[side], c[next] }).ToArray() });
                }
            }
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds() => _runs.SelectMany(r => r).SelectMany(Corners);
    }
}
