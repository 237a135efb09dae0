using System.Collections.Generic;
using QUADATO.Harness.API.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for path elements in drawing.
    /// </summary>
    public interface ICdControlPath : IOcc2DControlPath, I2DStyleableOccurrence
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets <see cref="ICdControlPoint"/>.
        /// </summary>
        IReadOnlyList<ICdControlPoint> GetControlPoints();

        /// <summary>
        /// Gets parent cable unit.
        /// </summary>
        OccCdCableUnit ParentCableUnit { get; }
    }
}
