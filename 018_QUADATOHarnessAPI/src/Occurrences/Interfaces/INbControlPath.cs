using System.Collections.Generic;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for path elements in nail board.
    /// </summary>
    public interface INbControlPath : IOcc2DControlPath
    {
        /// <summary>
        /// Gets or sets LinePattern.
        /// </summary>
        ApiLinePattern LinePattern { get; set; }

        //METHODS
        /// <summary>
        /// Gets <see cref="BaseNbControlPoint"/>.
        /// </summary>
        /// <returns></returns>
        IReadOnlyList<BaseNbControlPoint> GetControlPoints();

        /// <summary>
        /// Gets parent WireHarness.
        /// </summary>
        OccNbWireHarness ParentWireHarness { get;  }
    }
}
