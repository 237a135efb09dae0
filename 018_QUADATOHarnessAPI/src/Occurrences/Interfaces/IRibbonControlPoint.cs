using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Control point of a ribbon cable that can be anchored.
    /// </summary>
    public interface IRibbonControlPoint : IControlPoint, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        /// <summary>
        /// Anchored (Anchored)
        /// Indicates that the ribbon control point will be fixed on the harness
        /// </summary>
        BooleanProperty Anchored { get; set; }
    }
}
