using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Routable path whose tolerance can be customized and which belongs to a harness.
    /// </summary>
    public interface IRoutable : ISegmentRoutable, IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, IApiObject
    {
        /// <summary>
        /// Customized length tolerance (CustomizedTolerance)
        /// Customized length tolerance.
        /// </summary>
        BooleanProperty CustomizedTolerance { get; set; }

        /// <summary>
        /// Required length tolerance (RequiredLengthTolerance)
        /// Customized required length tolerance.
        /// </summary>
        Property RequiredLengthTolerance { get; set; }

        /// <summary>
        /// Wire harness (WireHarness)
        /// Harness to which the cable belongs.
        /// </summary>
        IOccWireHarness WireHarness { get; set; }
    }
}
