using QUADATO.Harness.API.Occurrences.CableDrawing;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for control points in drawing.
    /// </summary>
    public interface ICdControlPoint : IOcc2DControlPoint, I2DPositionReadOnly, I2DStyleableOccurrence
    {
        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets parent cable unit.
        /// </summary>
        OccCdCableUnit ParentCableUnit { get; }
    }
}
