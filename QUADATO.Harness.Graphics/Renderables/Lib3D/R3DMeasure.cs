/*
 * Draws a measured distance as a line from From to To, with optional text at its midpoint. The
 * constructor and every setter call Update, which rebuilds the node's geometries from the current
 * fields.
 */
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Flat;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A measured distance in 3D: the line from <see cref="From"/> to <see cref="To"/> with its text at the middle.</summary>
    public class R3DMeasure : R3DBaseTransformRenderable
    {
        private string _text;
        private Point3 _from, _to;
        private FlexFont _font = FlexFont.Default;

        public R3DMeasure(string text, Point3 from, Point3 to, IRenderableParams prms) : base(prms)
        {
            _text = text;
            _from = from;
            _to = to;
            Update();
        }

        public Point3 From
        {
            get => _from;
            set { _from = value; Update(); }
        }

        public Point3 To
        {
            get => _to;
            set { _to = value; Update(); }
        }

        /// <summary>The text shown at the middle of the line (null: none).</summary>
        public string Text
        {
            get => _text;
            set { _text = value; Update(); }
        }

        public FlexFont Font
        {
            get => _font;
            set { _font = value; Update(); }
        }

        public override void Update()
        {
            // While IsEditing is set, the node keeps its previous geometry; field changes made
            // meanwhile only show at a later Update.
            if (IsEditing)
                return;
            // Clearing before the validity check leaves the node empty when either end is invalid,
            // rather than showing a stale line.
            Node.ClearGeometries();
            if (!_from.IsValid() || !_to.IsValid())
                return;
            Node.Add(new Line3DGeometry(_from, _to));
            // Null or empty text draws only the line; otherwise the text sits at the midpoint,
            // e.g. from (0,0,0) to (2,0,0) puts it at (1,0,0).
            if (!string.IsNullOrEmpty(_text))
                Node.Add(new TextGeometryFixed(_text, Point3.GetMidpoint(_from, _to), _font.Size));
        }

        /// <summary>
        /// Bounds take both endpoints even when Update drew nothing because one of them is invalid.
        /// </summary>
        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _from;
            yield return _to;
        }
    }
}
