using System.Collections.Generic;
using QUADATO.Harness.Graphics.Geometrics.Geometries.Volumetric;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>
    /// The library graphics of a wire terminal (ferrule, cable lug ...) drawn at a wire node; it
    /// is turned by its <see cref="InitialRotation"/> and placed between the fan centre and the
    /// node.
    /// </summary>
    public class R2DWireTerminal : R2DRootSymbol
    {
        public R2DWireTerminal() { }

        /// <summary>Rotation (radians, about Z) the library graphics are drawn with.</summary>
        public float InitialRotation
        {
            get => Rotation.Z;
            set => Rotation = new Vector3(Rotation.X, Rotation.Y, value);
        }
    }

    /// <summary>
    /// A wire node of a nailboard: the point where a wire leaves a fanned-out pin, drawn as a
    /// point of a size at its centre with a note and an inner note; the fan centre is the point
    /// the fan of wires spreads from. A wire terminal symbol may be drawn at it.
    /// </summary>
    public class R2DWireNode : BaseTransform2DVHSyncRenderable
    {
        private Point3 _center;
        private R2DWireTerminal _terminal;

        public R2DWireNode(Point3 center, Point3 fanCenter, bool showNote, bool showInnerNote, string noteText, string innerText,
            bool alignText, FlexFont noteFont, float size, bool register, VAlignEnum vAlign, float vAlignOffset, float wireObesity)
            : base((IRenderableParams)null)
        {
            _center = center;
            FanCenter = fanCenter;
            ShowNote = showNote;
            ShowInnerNote = showInnerNote;
            NoteText = noteText;
            InnerText = innerText;
            AlignText = alignText;
            NoteFont = noteFont;
            Size = size;
            VAlign = vAlign;
            VAlignOffset = vAlignOffset;
            WireObesity = wireObesity;
            if (register)
                Register();
            Update();
        }

        public Point3 Center
        {
            get => _center;
            set { _center = value; Update(); }
        }

        public Point3 FanCenter { get; set; }

        public bool ShowNote { get; set; }

        public bool ShowInnerNote { get; set; }

        public string NoteText { get; set; }

        public string InnerText { get; set; }

        public bool AlignText { get; set; }

        public FlexFont NoteFont { get; set; }

        public float Size { get; set; }

        /// <summary>Where along the line from the fan centre the note stands (0 at the node).</summary>
        public float NoteRatio { get; set; }

        public float InnerNoteRatio { get; set; }

        public VAlignEnum VAlign { get; set; }

        public float VAlignOffset { get; set; }

        public float WireObesity { get; set; }

        /// <summary>The node shows the settings of its fan (nothing set on the node itself).</summary>
        public bool Default { get; set; } = true;

        /// <summary>Takes over the note settings of the fan the node belongs to.</summary>
        public void PropageteFanProps(Point3 fanCenter, bool showNote, bool showInner, FlexFont noteFont, bool alignText, VAlignEnum vAlign, float vAlignOffset)
        {
            FanCenter = fanCenter;
            ShowNote = showNote;
            ShowInnerNote = showInner;
            NoteFont = noteFont;
            AlignText = alignText;
            VAlign = vAlign;
            VAlignOffset = vAlignOffset;
            Update();
        }

        /// <summary>Takes over the position and note places of the pin the node stands at.</summary>
        public void PropagatePinPositions(Point3 center, float noteRatio, float innerNoteRatio)
        {
            NoteRatio = noteRatio;
            InnerNoteRatio = innerNoteRatio;
            Center = center;
        }

        public bool HasWireTerminalSymbol => _terminal != null;

        public void SetWireTerminalSymbol(R2DWireTerminal terminal) => SetWireTerminalSymbol(terminal, FanCenter, _center);

        /// <summary>
        /// Draws <paramref name="terminal"/> at the node (replacing one drawn before), at
        /// <paramref name="center"/>, its own rotation turned further to point away from
        /// <paramref name="fanCenter"/>.
        /// </summary>
        public void SetWireTerminalSymbol(R2DWireTerminal terminal, Point3 fanCenter, Point3 center)
        {
            RemoveWireTerminalSymbol();
            if (terminal == null)
                return;
            _terminal = terminal;
            terminal.Translation = center.ToVector3();
            if (fanCenter.IsValid() && center.IsValid() && !fanCenter.Equals(center))
            {
                var d = center - fanCenter;
                terminal.InitialRotation += (float)System.Math.Atan2(d.Y, d.X);
            }
            Add(terminal);
        }

        public void RemoveWireTerminalSymbol()
        {
            if (_terminal == null)
                return;
            Remove(_terminal);
            _terminal.Dispose();
            _terminal = null;
        }

        public override void Update()
        {
            if (IsEditing)
                return;
            Node.ClearGeometries();
            Node.Add(new SphereGeometry(_center, Size / 2f));
        }

        protected override IEnumerable<Point3> GetKeyPointsForBounds()
        {
            var r = new Vector3(Size / 2f, Size / 2f, 0f);
            yield return _center - r;
            yield return _center + r;
        }
    }
}

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>The root of the symbols drawn for one wire at a pin of a placed symbol.</summary>
    public class R2DWireSymbolRoot : R2DRootSymbol
    {
        public R2DWireSymbolRoot() { }
    }
}
