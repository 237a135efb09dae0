using System.Linq;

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
    /// The values start at 1, so a default of 0 is neither Changed nor Unchanged.
    /// </summary>
    public enum CableUnitChangeStatus
    {
        /// <summary>
        /// Includes add remove and color changes splits / merges - thus all changes that lead to change in shared edges.
        /// this can lead to removing some split occurrences from other edge without spliting the occurrence itself to two halfs. (so the result is different count of edges for the same count of split occurrences)
        /// </summary>
        Changed = 1,

        /// <summary>
        /// Default value of all results of algorithms - mainly mean that the cable unit cannot access the shared nets and that's on purpose.
        /// </summary>
        Unchanged = 2
    }
}
