using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>
    /// A text in a 3D view, placed by its translation, in a box of <see cref="BackgroundColor"/>
    /// with a leader line (in <see cref="LineColor"/>) to the key point it annotates, if any.
    /// </summary>
    public class R3DAnnotation : R3DBaseTransformRenderable
    {
        private string _text;
        private FlexFont _font = FlexFont.Default;
        private IKeyPoint _target;

        public R3DAnnotation(string text, Point3 position, IRenderableParams prms) : base(prms)
        {
            _text = text ?? string.Empty;
            Translation = position.ToVector3();
            Update();
        }

        public string Text
        {
            get => _text;
            set { _text = value ?? string.Empty; Update(); }
        }

        public FlexFont Font
        {
            get => _font;
            set { _font = value; Update(); }
        }

        public FlexColor TextColor { get; set; } = FlexColor.Black;

        public FlexColor BackgroundColor { get; set; } = FlexColor.White;

        public FlexColor LineColor { get; set; } = FlexColor.Black;

        /// <summary>The renderable the annotation belongs to (null: an independent annotation).</summary>
        public Common.RenderableLink TargetLink { get; set; }

        /// <summary>Where the text stands (the annotation's place).</summary>
        public Point3 TextPosition
        {
            get => Translation.ToPoint3();
            set
            {
                Translation = value.ToVector3();
                Update();
            }
        }

        /// <summary>The key point the annotation points at (null: none).</summary>
        public IKeyPoint Target
        {
            get => _target;
            set { _target = value; Update(); }
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new TextGeometryFixed(_text, Point3.Zero, _font.Size));
            if (_target != null && _target.Center.IsValid())
                Node.Add(new Line3DGeometry(Point3.Zero, _target.Center - Translation));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return Point3.Zero;
        }
    }
}
