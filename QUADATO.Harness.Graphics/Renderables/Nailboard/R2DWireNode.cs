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
