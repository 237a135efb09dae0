using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    /// <summary>
    /// used in connector table and wire terminal block
    /// method recalculates and updates the positions of the control points of the pins.
    /// does not layout control path segments (except when the pin is directly below other pin i think))
    /// </summary>
    public interface IOccLayoutPins
    {
        /// <summary>
        /// Moves only the pin control points; any control paths that hang off them must be laid out
        /// afterwards.
        /// </summary>
        void LayoutPinControlPoints();
    }
}
