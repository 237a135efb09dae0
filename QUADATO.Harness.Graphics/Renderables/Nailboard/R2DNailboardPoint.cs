using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// A point of a nailboard drawn as a dot round <see cref="Center"/>, <see cref="DrawnSize"/>
    /// across (pins, wire nodes, labels, special components).
    /// </summary>
    public abstract class R2DNailboardPoint : BaseTransform2DVHSyncRenderable
    {
        protected Point3 _center;

        protected R2DNailboardPoint(Point3 center, float size) : base(null)
        {
            _center = center;
            Size = size;
        }

        public virtual Point3 Center
        {
            get => _center;
            set { _center = value; Update(); }
        }

        /// <summary>Size of the point.</summary>
        public float Size { get; set; }

        /// <summary>How wide the dot is drawn (the point's size unless a view draws something else).</summary>
        protected virtual float DrawnSize => Size;

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new SphereGeometry(_center, DrawnSize / 2f));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            float r = DrawnSize / 2f;
            yield return _center - new Vector3(r, r, 0f);
            yield return _center + new Vector3(r, r, 0f);
        }
    }

    /// <summary>
    /// A nailboard point on the line from a fan centre (the point a fan of wires spreads from),
    /// with a note along that line (<see cref="NoteRatio"/>: 0 at the point, 1 at the fan centre)
    /// and an inner note.
    /// </summary>
    public abstract class R2DFanNotePoint : R2DNailboardPoint
    {
        protected bool _showInner;

        protected R2DFanNotePoint(Point3 center, Point3 fanCenter, bool showNote, bool showInner, string noteText, string innerText,
            FlexFont noteFont, bool alignText, float size) : base(center, size)
        {
            FanCenter = fanCenter;
            ShowNote = showNote;
            _showInner = showInner;
            NoteText = noteText;
            InnerText = innerText;
            NoteFont = noteFont;
            AlignText = alignText;
        }

        public Point3 FanCenter { get; set; }

        public bool ShowNote { get; set; }

        public string NoteText { get; set; }

        public string InnerText { get; set; }

        public FlexFont NoteFont { get; set; }

        public bool AlignText { get; set; }

        /// <summary>Where along the line from the fan centre the note stands (0 at the point).</summary>
        public float NoteRatio { get; set; }

        public float InnerNoteRatio { get; set; }

        public VAlignEnum VAlign { get; set; }

        public float VAlignOffset { get; set; }

        /// <summary>Scale rate of the harness the point belongs to (1: 1:1).</summary>
        public float HarnessScale { get; set; } = 1f;

        /// <summary>Places the point's drawing and notes again (after its harness was rescaled).</summary>
        public override void RepositionPoints() => Update();

        /// <summary>Takes over the note settings of the fan the point belongs to.</summary>
        public void PropageteFanProps(Point3 fanCenter, bool showNote, bool showInner, FlexFont noteFont, bool alignText, VAlignEnum vAlign, float vAlignOffset)
        {
            FanCenter = fanCenter;
            ShowNote = showNote;
            _showInner = showInner;
            NoteFont = noteFont;
            AlignText = alignText;
            VAlign = vAlign;
            VAlignOffset = vAlignOffset;
            Update();
        }

        /// <summary>Takes over the position and note places of the pin the point stands at.</summary>
        public void PropagatePinPositions(Point3 center, float noteRatio, float innerNoteRatio)
        {
            NoteRatio = noteRatio;
            InnerNoteRatio = innerNoteRatio;
            Center = center;
        }
    }
}
