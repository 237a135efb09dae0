using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// API interface for a occurrence, which has a control path accessible via the API.
    /// </summary>
    public interface IControlPath : IGraphicalOccurrence
    {  
        //METHODS
        /// <summary>
        /// Get all control points of a routed wire as IEnumerable. <see cref="IControlPoint"/>
        /// </summary>
        IList<IControlPoint> GetControlPoints();

        //GETTER ONLY PROPERTIES
        /// <summary>
        /// Gets Length as a <see cref="LengthProperty"/>.
        /// </summary>
        LengthProperty Length { get; }
    }
}
