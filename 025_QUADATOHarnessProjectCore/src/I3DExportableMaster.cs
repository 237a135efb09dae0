using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Provides methods needed for 3D export.
    /// </summary>
    public interface I3DExportableMaster
    {
        /// <summary>
        /// Gets the exportable children.
        /// </summary>
        IEnumerable<BaseGraphOccWsp> GetExportableChildren();
    }
}
