using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums
{
    /// <summary>
    /// Type of the auto dimension
    /// </summary>
    public enum AutodimensionType
    {
        // Settings have not been defined yet.
        Unset,

        /// <summary>
        /// Total length of the dimension
        /// </summary>
        TotalLength,

        /// <summary>
        /// Surface protection length of the dimension
        /// </summary>
        SurfaceProtection,

        /// <summary>
        /// Length of the cable part
        /// </summary>
        CablePart,

        /// <summary>
        /// Length of the exposed wires
        /// </summary>
        ExposedWires,

        /// <summary>
        /// Length of the leading cable terminal sets (LCTS)
        /// </summary>
        Lcts,

        /// <summary>
        /// Length of the fan out branches
        /// </summary>
        Branches,

        /// <summary>
        /// Unknown dimension type
        /// </summary>
        Unknown
    }
}
