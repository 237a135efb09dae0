/*
 * Terminal accessory occurrence that adds only the IOccTerminalAccessory interface to what it
 * inherits from OccWdConnectorAccessory.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdTerminalAccessory : OccWdConnectorAccessory, IOccTerminalAccessory
    {
        internal OccWdTerminalAccessory(string id) : base(id)
        {
        }
    }
}
