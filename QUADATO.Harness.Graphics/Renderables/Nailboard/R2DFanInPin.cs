using System;
using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A pin drawn where the wires of a fan-in come together: a point of a size at its centre, on
    /// the line from the fan centre, with a note placed along that line (<see cref="NoteRatio"/>:
    /// 0 at the pin, 1 at the fan centre) and an inner note.
    /// </summary>
    public class R2DFanInPin : R2DFanNotePoint
    {
        public R2DFanInPin(Point3 center, Point3 fanCenter, bool showNote, bool showInner, string noteText, string innerText,
            FlexFont noteFont, bool alignText, float size, bool register)
            : base(center, fanCenter, showNote, showInner, noteText, innerText, noteFont, alignText, size)
        {
            InnerNoteRatio = 0.5f;
            if (register)
                Register();
            Update();
        }

        public bool ShowInner
        {
            get => _showInner;
            set => _showInner = value;
        }

        /// <summary>Height of the note's text in drawing units (metres).</summary>
        private float TextHeight
        {
            get
            {
                switch (NoteFont.Unit)
                {
                    case FontSizeUnit.Centimeter: return NoteFont.Size / 100f;
                    case FontSizeUnit.Inch: return NoteFont.Size * 0.0254f;
                    case FontSizeUnit.Point: return NoteFont.Size * 0.0254f / 72f;
                    default: return NoteFont.Size / 1000f;
                }
            }
        }

        /// <summary>Where the note's text starts: <see cref="NoteRatio"/> of the way from the pin to the fan centre.</summary>
        private Point3 NoteAnchor => _center.IsValid() && FanCenter.IsValid() && !float.IsNaN(NoteRatio)
            ? _center + (FanCenter - _center) * NoteRatio
            : _center;

        /// <summary>
        /// The four corners of the note's text box (left bottom, right bottom, right top, left
        /// top), running from its anchor along the direction away from the fan centre; the text
        /// is taken as <c>0.6 x height</c> per character wide.
        /// </summary>
        public List<Point3> GetTextCorners()
        {
            float h = float.IsNaN(TextHeight) ? 0f : TextHeight;
            float w = (NoteText ?? string.Empty).Length * h * 0.6f * NoteFont.WidthFactor;
            Vector3 dir = _center - FanCenter;
            dir = dir.Length > 0f && AlignText ? dir * (1f / dir.Length) : Vector3.UnitX;
            var normal = new Vector3(-dir.Y, dir.X, 0f);
            Point3 a = NoteAnchor;
            return new List<Point3> { a, a + dir * w, a + dir * w + normal * h, a + normal * h };
        }

        /// <summary>
        /// Keeps the note off the pin: when the text box starts inside the pin's point, the note is
        /// moved out along the fan line to just past it.
        /// </summary>
        public void AvoidPinWithPinNoteCollision()
        {
            if (!_center.IsValid() || !FanCenter.IsValid())
                return;
            float len = (FanCenter - _center).Length;
            if (len <= 0f)
                return;
            float minRatio = Size / 2f / len;
            if (float.IsNaN(NoteRatio) || NoteRatio < minRatio)
                NoteRatio = minRatio;
        }

    }

    /// <summary>A wire of a fan-in between the fan point and the fan-in pin, of a length and width.</summary>
    public class R2DFanInWire : BaseTransform2DVHSyncRenderable
    {
        private Point3 _fanPoint;
        private Point3 _pin;

        public R2DFanInWire(Point3 fanPointCenter, Point3 fanInPinCenter, float length, float obesity, float coreObesity, LPattern pattern, FlexColor color, bool register)
            : base(null)
        {
            _fanPoint = fanPointCenter;
            _pin = fanInPinCenter;
            Length = length;
            Obesity = obesity;
            CoreObesity = coreObesity;
            Style = new Geometrics.Style(ID) { Color = color, LineColor = color, LinePattern = pattern };
            if (register)
                Register();
            Update();
        }

        public Point3 FanPointCenter
        {
            get => _fanPoint;
            set { _fanPoint = value; Update(); }
        }

        public Point3 FanInPinCenter
        {
            get => _pin;
            set { _pin = value; Update(); }
        }

        /// <summary>The wire's real length (may differ from the drawn distance).</summary>
        public float Length { get; set; }

        public float Obesity { get; set; }

        public float CoreObesity { get; set; }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new Line3DGeometry(_fanPoint, _pin));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            yield return _fanPoint;
            yield return _pin;
        }
    }
}
