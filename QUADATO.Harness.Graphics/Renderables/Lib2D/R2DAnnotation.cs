using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// An annotation of a 2D drawing: a text at <see cref="R2DText.TextPosition"/>, framed as
    /// <see cref="FrameSettings"/> says, with a leader from the text to the point it marks
    /// (<see cref="MarkPosition"/>) ending as <see cref="EndSettings"/> says.
    /// </summary>
    public class R2DAnnotation : R2DText
    {
        private readonly Unit2List _markUnits = new Unit2List();
        private Point3 _mark;

        public R2DAnnotation(Point3 markPosition, Point3 textPosition, float rotation, string text, string customText, FlexFont font, FlexColor color,
            AnnotationFrameType frameType, bool frameVisible, AnnotationEndType endType, float width, bool register)
            : base(textPosition, rotation, text, TextBrackets.None, font, FlexLocation.Default, color, false)
        {
            _mark = markPosition;
            TextUI = customText;
            IsCustomText = customText != null;
            Width = width;
            FrameSettings = new AnnotationConfiguration(frameType, frameVisible, AnnotationEndType.aetNone, 0f, 0);
            EndSettings = new AnnotationConfiguration(frameType, frameVisible, endType, 0f, 0);
            if (register)
                Register();
            Update();
        }

        /// <summary>The point the annotation marks (the leader's end).</summary>
        public Point3 MarkPosition
        {
            get => _mark;
            set { _mark = value; Update(); }
        }

        public ValueHolderList MarkPosition_VH
        {
            get => PointToVH(_mark, _markUnits);
            set => MarkPosition = PointFromVH(value, _markUnits, _mark);
        }

        /// <summary>Index of the grip that clips to another object: the mark (0); -1 for any other grip.</summary>
        public int ClippableGripIndex(Grip2DOption gripOpt) => gripOpt == Grip2DOption.MarkerPosition ? 0 : -1;

        /// <summary>The transform the annotation was constructed with (its mark's placement).</summary>
        public MathLib.DataHolders.Transform Construction { get; } = new MathLib.DataHolders.Transform();

        /// <summary>How the text is framed.</summary>
        public AnnotationConfiguration FrameSettings { get; set; }

        /// <summary>How the leader ends at the mark.</summary>
        public AnnotationConfiguration EndSettings { get; set; }

        /// <summary>Corners of the text's box (left bottom, right bottom, right top, left top).</summary>
        public Point3[] GetTextBox()
        {
            var text = CreateTextToShow();
            float w = text.Length * TextFont.Size * 0.6f, h = TextFont.Size;
            var p = TextPosition;
            return new[] { p, new Point3(p.X + w, p.Y, p.Z), new Point3(p.X + w, p.Y + h, p.Z), new Point3(p.X, p.Y + h, p.Z) };
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            base.Update();
            var box = GetTextBox();
            if (FrameSettings != null && FrameSettings.FrameVisible)
                for (int i = 0; i < 4; i++)
                    Node.Add(new Line3DGeometry(box[i], box[(i + 1) % 4]));
            if (_mark.IsValid() && TextPosition.IsValid() && !_mark.Equals(TextPosition))
                Node.Add(new Line3DGeometry(box[0], _mark));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            foreach (var p in base.GetKeyPointsForBounds())
                yield return p;
            if (_mark.IsValid())
                yield return _mark;
        }
    }
}
