using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a Workdesk EHD relay contactor accessory occurrence
    /// </summary>
    public class OccWdRelayContactorAccessory : OccWdConnectorAccessory
    {
        /// <summary>
        ///  Constructor of a harness project document occurrence
        /// </summary>
        /// <param name="id">Wrapped HPD-Occurrence's unique ID</param>
        internal OccWdRelayContactorAccessory(string id)
            : base(id)
        {
        }
    }
}
