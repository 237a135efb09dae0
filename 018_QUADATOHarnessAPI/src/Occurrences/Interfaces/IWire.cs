using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Wire with ends that can be reconnected; the connected pins text is read-only.
    /// </summary>
    public interface IWire : IReconnectable, IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, System.IEquatable<IOccurrence>, IUserDefinedProperties, IApiObject, IWireCommon, IControlPathWithEnds
    {
        /// <summary>
        /// Connected pins (ConnectedPins)
        /// Displays the name of the pin connected to the wire.
        /// </summary>
        TextProperty ConnectedPins { get; }
    }
}
