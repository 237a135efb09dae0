/*
 * Accessory variant of the connector accessory that adds only the IOccConnectableObjectAccessory
 * contract and no members of its own.
 */
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsConnectableObjectAccessory: OccWsConnectorAccessory, IOccConnectableObjectAccessory
    {
        internal OccWsConnectableObjectAccessory(string id) : base(id) { }
    }
}
