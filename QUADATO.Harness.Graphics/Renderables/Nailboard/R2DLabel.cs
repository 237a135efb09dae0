using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Graphics.Geometrics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A wire label on a nailboard path: a point of a size at <see cref="Center"/> on the path and
    /// the label's text at <see cref="TextCenter"/>, turned along the path. In label view the label
    /// itself (a box of <see cref="LabelWidth"/> across the path) is drawn instead of the point.
    /// While edited it shows a grip at the text centre.
    /// </summary>
    public class R2DLabel : R2DNailboardPoint
    {
        private R2DKeyPoint _grip;

        public R2DLabel(Point3 center, float size, bool labelView, float radius, Point3 textCenter, string text, FlexFont font, FlexColor color,
            float labelWidth, float angle, float pathThickness, bool register) : base(center, size)
        {
            LabelView = labelView;
            Radius = radius;
            TextCenter = textCenter;
            LabelText = text;
            LabelFont = font;
            LabelWidth = labelWidth;
            Angle = angle;
            PathThickness = pathThickness;
            Style = new Style(ID) { Color = color, LineColor = color };
            if (register)
                Register();
            Update();
        }

        public Point3 TextCenter { get; set; }

        public string LabelText { get; set; }

        public FlexFont LabelFont { get; set; }

        public bool LabelView { get; set; }

        public float Radius { get; set; }

        public float LabelWidth { get; set; }

        /// <summary>Direction of the path at the label (radians from X).</summary>
        public float Angle { get; set; }

        public float PathThickness { get; set; }

        /// <summary>Puts a grip at the text centre into the view's grip points.</summary>
        public override void ShowGripPoints(IRenderable gripPoints)
        {
            ClearGripPoints(gripPoints);
            _grip = new R2DKeyPoint(TextCenter, this);
            gripPoints?.Add(_grip);
        }

        public override void ClearGripPoints(IRenderable gripPoints)
        {
            if (_grip == null)
                return;
            gripPoints?.Remove(_grip);
            _grip.Dispose();
            _grip = null;
        }

        protected override float DrawnSize => LabelView ? Radius : Size;
    }
}
