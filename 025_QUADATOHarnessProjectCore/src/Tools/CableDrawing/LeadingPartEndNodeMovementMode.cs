using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// How far a drag of a leading-part end node reaches, from moving nothing to moving both the
    /// wire part and the leading part.
    /// </summary>
    public enum LeadingPartEndNodeMovementMode
    {
        /// <summary>
        /// do not move anything - just prepare the wire for dragging.
        /// </summary>
        DoNotMove,
        /// <summary>
        /// move just the wire part
        /// </summary>
        MoveOnlyEndNode,					
        /// <summary>
        /// Move both wire part and leading part
        /// </summary>
        MoveAndMoveLeadingPart

    }
}
