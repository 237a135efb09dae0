using System;

namespace QUADATO.Harness.Graphics
{
    /// <summary>
    /// Kinds of drawn content of a renderable (which of them are shown or styled). Flags; one
    /// member per meaning (see README.md for the other spellings callers use).
    /// </summary>
    [Flags]
    public enum GRAPH_TYPE
    {
        NONE = 0,
        Faces = 1,
        Edges = 2,
        Lines = 4,
        Markers = 8,
        Text = 16,
        /// <summary>Outer edges of faces only.</summary>
        Perimeters = 32,
        /// <summary>The inside of shapes (fills).</summary>
        Interior = 64,
        /// <summary>Silhouette edges inside a shape.</summary>
        InteriorSilhuettes = 128,
        /// <summary>The main fill of a 2D shape.</summary>
        FILL_MAIN = 256,
        /// <summary>A 2D pattern fill.</summary>
        G2D_PATTERN = 512,
        /// <summary>Drawn as a physical (shaded) body.</summary>
        HDB_RENDER_PHYSICAL = 1024,
        /// <summary>Drawn hidden (only where nothing covers it).</summary>
        HDB_RENDER_HIDDEN = 2048,
        All = Faces | Edges | Lines | Markers | Text | Perimeters | Interior | InteriorSilhuettes
    }
}
