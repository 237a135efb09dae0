using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a Workdesk signal device accessory occurrence
    /// </summary>
    public class OccWdSignalDeviceAccessory : OccWdConnectorAccessory
    {
        /// <summary>
        /// Constructor of a harness project document occurrence
        /// </summary>
        /// <param name="id">Wrapped HPD-Occurrence's unique ID</param>
        internal OccWdSignalDeviceAccessory(string id)
            : base(id)
        {
        }
    }
}
