using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
    /// <summary>
    /// Constants used for CD layouting
    /// </summary>
    public static class CableDrawingConstants
    {
        /// <summary>
        /// The offset between placed items in layout units. Here 0.01 is equal to the default outer
        /// overlap.
        /// </summary>
        public const float PLACED_ITEMS_OFFSET = 0.01f;
        /// <summary>
        /// -1 marks a missing sub cable unit index, since a valid index is 0 or more.
        /// </summary>
        public const int INVALID_SUBCUINDEX = -1;

        /// <summary>
        /// The overlap offset of the outer wall for the shrink tubes at the brancher
        /// </summary>
        public const float SHRINK_TUBE_OVERLAP_OFFSET = 0.0005f;

        /// <summary>
        /// The default overlap between the outer wall of the shrink tube and the standard outer wall of the cable path
        /// </summary>
        public const float SHRINK_DEFAULT_OUTER_OVERLAP = 0.01f;

        /// <summary>
        /// The maximum delta between the wall of the outer shrink tube and the standard outer wall of the cable path
        /// </summary>
        public const float SHRINK_MAX_OUTER_OVERLAP = 0.02f;
    }
}
