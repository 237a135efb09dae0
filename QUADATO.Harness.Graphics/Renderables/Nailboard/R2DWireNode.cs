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
    public class R2DWireNode : R2DFanNotePoint
    {
        private R2DWireTerminal _terminal;
        private float _terminalTurn;

        public R2DWireNode(Point3 center, Point3 fanCenter, bool showNote, bool showInnerNote, string noteText, string innerText,
            bool alignText, FlexFont noteFont, float size, bool register, VAlignEnum vAlign, float vAlignOffset, float wireObesity)
            : base(center, fanCenter, showNote, showInnerNote, noteText, innerText, noteFont, alignText, size)
        {
            VAlign = vAlign;
            VAlignOffset = vAlignOffset;
            WireObesity = wireObesity;
            if (register)
                Register();
            Update();
        }

        public bool ShowInnerNote
        {
            get => _showInner;
            set => _showInner = value;
        }

        public float WireObesity { get; set; }

        /// <summary>The node shows the settings of its fan (nothing set on the node itself).</summary>
        public bool Default { get; set; } = true;

        public bool HasWireTerminalSymbol => _terminal != null;

        /// <summary>Length of the node's line: from the fan centre to the node.</summary>
        public float Lenght => _center.IsValid() && FanCenter.IsValid() ? _center.DistanceTo(FanCenter) : 0f;

        /// <summary>Brings the drawing and the wire terminal symbol to where the node and its fan centre are now.</summary>
        public void FixPoints()
        {
            if (_terminal != null)
            {
                var terminal = _terminal;
                Remove(terminal);
                _terminal = null;
                terminal.InitialRotation -= _terminalTurn;
                SetWireTerminalSymbol(terminal);
            }
            Update();
        }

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
            _terminalTurn = 0f;
            if (fanCenter.IsValid() && center.IsValid() && !fanCenter.Equals(center))
            {
                var d = center - fanCenter;
                _terminalTurn = (float)System.Math.Atan2(d.Y, d.X);
                terminal.InitialRotation += _terminalTurn;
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
