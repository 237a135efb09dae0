using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Represents connection between wire and pin.
    /// </summary>
    [SerializedClass( "pinwireconn" )]
    public enum PinWireConnection
    {
        /// <summary>
        /// Pin and connected wire are connected electrically and mechanically.
        /// </summary>
        /// <remarks>
        /// Is default value.
        /// </remarks>
        Connected = 0,
        /// <summary>
        /// Connected wire is disconected from pin (everything else is ok).
        /// </summary>
        NotConnectedPin = 1,
        /// <summary>
        /// Pin is disconected from connected wire (everything else is ok).
        /// </summary>
        NotConnectedWire = 2,
    }
}
