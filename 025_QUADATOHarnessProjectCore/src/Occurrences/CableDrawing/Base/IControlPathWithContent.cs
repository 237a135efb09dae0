using System.Collections.Generic;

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
    /// Exposes the control paths laid out between the pins of one section, split into this level
    /// only and the full nested content.
    /// </summary>
    public interface IControlPathWithContent
    {
        /// <summary>
        /// Holds only the paths at this level, while AllContent also adds the contents of child
        /// paths after them.
        /// </summary>
        IEnumerable<OccCControlPath> DirectContent { get; }
        /// <summary>
        /// all control paths the will be layouted between pins (this section) including contents of subchildren control paths.
        /// the order is important. All this level existing control paths should ge before the control paths made for the contents of the children.
        /// this declares order of the child control paths that are inserted between the pins of the same control path.
        /// </summary>
        IEnumerable<OccCControlPath> AllContent { get; }
    }
}
