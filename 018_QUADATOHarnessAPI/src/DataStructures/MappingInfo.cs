using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.LibraryParts.CableEntities;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Gets information about pin of connection or wire mapping in <see cref="Connection" />.
    /// </summary>
    public class MappingInfo
    {
        /// <summary>
        /// Gets wire of mapping.
        /// </summary>
        public BaseCableEntityInfo Wire { get; }

        /// <summary>
        /// Gets property indicating whether mapping is not connected.
        /// </summary>
        public BooleanProperty NotConnected { get; }

        /// <summary>
        /// Gets pin 1 of connection.
        /// </summary>
        public LibPinInfo Pin1 { get; }

        /// <summary>
        /// Gets pin 2 of connection.
        /// </summary>
        public LibPinInfo Pin2 { get; }

        /// <summary>
        /// No argument is checked here, so any of the wire, the flag or either pin may be null.
        /// </summary>
        internal MappingInfo(BaseCableEntityInfo wire, BooleanProperty notConnected, LibPinInfo pin1, LibPinInfo pin2)
        {
            Wire = wire;
            NotConnected = notConnected;
            Pin1 = pin1;
            Pin2 = pin2;
        }
    }
}
